/*
 * Shows, hides and re-materials the scene's anatomy and pacemaker meshes whenever other scripts
 * raise request flags on the shared Global component found at "/Scr". Awake looks up every mesh
 * once by its scene path and caches it, and starts a few of them hidden. Each frame, while glo.go
 * is true, Update checks the flags in a fixed order, runs the matching handler and clears the
 * flag, so each request is served once. Handlers change only Renderer.enabled or
 * Renderer.material, and the meshes stay active. Two coroutines shift whole groups of objects
 * briefly and then move them back.
 */
using UnityEngine;
using System.Collections;
using Vectrosity;
using System.Collections.Generic;

public class AnatInit : MonoBehaviour {

	/// <summary>
	/// Root "/Anatomy" object; defibShakeAnatomy moves it, and with it every child mesh cached
	/// below.
	/// </summary>
	private GameObject anat;
	/// <summary>
	/// Materials are assigned in the inspector. The handlers pick between an M and an XM variant
	/// (and for some parts a WM or PM one) according to which Update flag asked.
	/// </summary>
	public Material greyM;
	
	/// <summary>
	/// Mesh objects under "/Anatomy" whose renderers the handlers switch. Several come in pairs,
	/// for example la/lab, ra/rab, cs/csb and lv, rv with vb. For each pair the handlers enable one
	/// partner and disable the other according to glo.crossFA or glo.crossFV.
	/// </summary>
	private GameObject la; 
	private GameObject lab;
	private GameObject ra; 
	private GameObject rab; 
	private GameObject lv; 
	private GameObject rv; 
	private GameObject vb;
	
	public Material arteryM;
	public Material arteryXM;
	public Material arteryPM;
	
	public Material atriumM;
	public Material atriumXM;
	public Material atriumWM;
	public Material ctM;
	public Material ctXM;
	public Material saavM;
	public Material saavWM;
	public Material saavXM;
	public Material skinM;
	public Material skinXM;
	public Material skinXIOSM;
	public Material ventricleM;
	public Material ventricleXM;
	public Material ventricleWM;
	public Material veinM;
	public Material veinXM;
	
	public Material boneM;
	public Material boneXM;
	
	public Material ligamentM;
	public Material ligamentXM;
	
	public Material valveM;
	public Material valveXM;
	
	public Material lorritraHeadM;
	public Material lorritraBodyM;
	public Material zalbefenHeadM;
	public Material zalbefenBodyM;
	
	public Material silverM;
	public Material plasticXM;

	/// <summary>
	/// Valves, lungs, vessels, bones and nerves are only ever shown, hidden or re-materialed as a
	/// whole by the handlers below.
	/// </summary>
	private GameObject avalve;
	private GameObject pvalve;
	private GameObject bvalve;
	private GameObject tvalve;
	private GameObject lungL;
	private GameObject lungR;
	
	private GameObject ca;
	private GameObject aa;
	private GameObject aa_ext;
	private GameObject pt;
	
	private GameObject cs;
	private GameObject csb;
	private GameObject cv;
	
	private GameObject pvLI; 
	private GameObject pvLS;
	private GameObject pvRI; 
	private GameObject pvRS;
	
	private GameObject subclavian; 
	private GameObject venaCavaInf; 
	private GameObject femoral; 
	private GameObject iliac; 
	private GameObject jugular; 
	
	private GameObject ct;
	
	private GameObject sa; 
	private GameObject av;
	
	private GameObject torsoHead;
	private GameObject torsoDogVET;
	
	private GameObject rib;
	private GameObject costalCartilage;
	private GameObject hip;
	private GameObject clavicle;
	private GameObject diaphragm;
	
	private GameObject phrenicL;
	private GameObject phrenicR;

	/// <summary>
	/// Root "/Pacemaker" object. defibShakeAnatomy moves it together with the anatomy and the
	/// "/EPwire" object so that they stay lined up.
	/// </summary>
	private GameObject pacemaker;
	
	/// <summary>
	/// The two pacemaker models. In each, the body is a child of the head (see the Find paths in
	/// Awake), so moving a head also moves its body.
	/// </summary>
	private GameObject lorritraPMbody;
	private GameObject lorritraPMhead;
	private GameObject zalbefenPMbody;
	private GameObject zalbefenPMhead;
	
	private GameObject pmw1apex;
	private GameObject pmw1lat;
	private GameObject pmw1sept;
	private GameObject pmw2;
	private GameObject pmw3lat;
	private GameObject pmw3post;
	
	private GameObject epwire;
	
	private GameObject carotid;
	private GameObject cerebrum_left;
	private GameObject cerebrum_right;
	
	/// <summary>
	/// Shared state: every request flag, mode flag (crossFA, showLeft, coronaryF and others) and
	/// timing value used here is read from or written to this component.
	/// </summary>
	Global glo;
	
	/// <summary>
	/// Caches every reference in Awake, so they exist before any Update runs. GameObject.Find only
	/// returns active objects, so each path must exist and be active when the scene loads, or the
	/// field stays null.
	/// </summary>
	void Awake () {
		
		// Every other lookup and all of Update depend on this component.
		glo = GameObject.Find ("/Scr").GetComponent<Global>();
		
		anat = GameObject.Find ("/Anatomy");
		la = GameObject.Find ("/Anatomy/H_LA") as GameObject;
		lab = GameObject.Find ("/Anatomy/H_LAb") as GameObject;
		ra = GameObject.Find ("/Anatomy/H_RA") as GameObject;
		rab = GameObject.Find ("/Anatomy/H_RAb") as GameObject;
		lv = GameObject.Find ("/Anatomy/H_LV") as GameObject;
		rv = GameObject.Find ("/Anatomy/H_RV") as GameObject;
		vb = GameObject.Find ("/Anatomy/H_Vb") as GameObject;
		
		avalve = GameObject.Find ("/Anatomy/H_Aortic_Valve") as GameObject;
		pvalve = GameObject.Find ("/Anatomy/H_Pulmonary_Valve") as GameObject;
		bvalve = GameObject.Find ("/Anatomy/H_Bicuspid_Valve") as GameObject;
		tvalve = GameObject.Find ("/Anatomy/H_Tricuspid_Valve") as GameObject;
		
		ca = GameObject.Find ("/Anatomy/A_Coronary") as GameObject;
		aa = GameObject.Find ("/Anatomy/A_Aortic_Arch") as GameObject;
		aa_ext = GameObject.Find ("/Anatomy/A_Aortic_Arch_ext") as GameObject;
		pt = GameObject.Find ("/Anatomy/A_Pulmonary_Trunk") as GameObject;
		
		cs = GameObject.Find ("/Anatomy/V_CS") as GameObject;
		csb = GameObject.Find ("/Anatomy/V_CSb") as GameObject;
		cv = GameObject.Find ("/Anatomy/V_Coronary") as GameObject;
		
		pvLI = GameObject.Find ("/Anatomy/V_Pulmonary_Left_Inf") as GameObject;
		pvLS = GameObject.Find ("/Anatomy/V_Pulmonary_Left_Sup") as GameObject;
	
		pvRI = GameObject.Find ("/Anatomy/V_Pulmonary_Right_Inf") as GameObject;
		pvRS = GameObject.Find ("/Anatomy/V_Pulmonary_Right_Sup") as GameObject;
		
		subclavian = GameObject.Find ("/Anatomy/V_Subclavian") as GameObject;
		femoral = GameObject.Find ("/Anatomy/V_Femoral") as GameObject;
		iliac = GameObject.Find ("/Anatomy/V_Iliac") as GameObject;
		venaCavaInf = GameObject.Find ("/Anatomy/V_Vena_Cava_Inf") as GameObject;
		jugular = GameObject.Find ("/Anatomy/V_Jugular") as GameObject;
		// Starts hidden. It appears only when a showJugular request arrives, which
		// showExtraAnatomy raises for non-VET product tags.
		jugular.GetComponent<Renderer>().enabled = false;
		
		carotid = GameObject.Find ("/Anatomy/A_Carotid_left") as GameObject;
		// Starts hidden. showCarotid and showStrokeAnatomy turn it on.
		carotid.GetComponent<Renderer>().enabled = false;
		cerebrum_left = GameObject.Find ("/Anatomy/N_Cerebrum_left") as GameObject;
		cerebrum_right = GameObject.Find ("/Anatomy/N_Cerebrum_right") as GameObject;
		
		ct = GameObject.Find ("/Anatomy/CT_CT") as GameObject;
		sa = GameObject.Find ("/Anatomy/CT_SA") as GameObject;
		av = GameObject.Find ("/Anatomy/CT_AV") as GameObject;
		
		torsoHead = GameObject.Find ("/Anatomy/S_Torso_Head") as GameObject;
		// Both torso meshes start hidden. showTorso later enables exactly one of them, chosen by
		// glo.productTag.
		torsoHead.GetComponent<Renderer>().enabled = false;
		// This one lives under "/Anatomy_VET" rather than "/Anatomy", so defibShakeAnatomy does
		// not move it.
		torsoDogVET = GameObject.Find ("/Anatomy_VET/Dog/Dog_Torso") as GameObject;
		torsoDogVET.GetComponent<Renderer>().enabled = false;
		
		rib = GameObject.Find ("/Anatomy/B_Rib") as GameObject;
		costalCartilage = GameObject.Find ("/Anatomy/B_CostalCartilage") as GameObject;
		hip = GameObject.Find ("/Anatomy/B_Hip") as GameObject;
		clavicle = GameObject.Find ("/Anatomy/B_Clavicle") as GameObject;
		diaphragm = GameObject.Find ("/Anatomy/M_Diaphragm") as GameObject;
		phrenicL = GameObject.Find ("/Anatomy/N_Phrenic_Left") as GameObject;
		phrenicR = GameObject.Find ("/Anatomy/N_Phrenic_Right") as GameObject;
		
		lungL = GameObject.Find ("/Anatomy/R_Lung_Left") as GameObject;
		lungR = GameObject.Find ("/Anatomy/R_Lung_Right") as GameObject;
		
		pacemaker = GameObject.Find ("/Pacemaker") as GameObject;
		
		lorritraPMhead = GameObject.Find ("/Pacemaker/SJMPMHead") as GameObject;
		lorritraPMbody = GameObject.Find ("/Pacemaker/SJMPMHead/SJMPMBody") as GameObject;
		// Other scripts reach the pacemaker bodies through these Global fields. They point at the
		// same objects as lorritraPMbody and zalbefenPMbody.
		glo.SJMPCM = GameObject.Find ("/Pacemaker/SJMPMHead/SJMPMBody") as GameObject;
		// Same pattern as the head/body pair above: a local field for this script plus a Global
		// field for other scripts, both set to the same body object.
		zalbefenPMhead = GameObject.Find ("/Pacemaker/BSCPMHead") as GameObject;
		zalbefenPMbody = GameObject.Find ("/Pacemaker/BSCPMHead/BSCPMBody") as GameObject;
		glo.BSCPCM = GameObject.Find ("/Pacemaker/BSCPMHead/BSCPMBody") as GameObject;
		
		pmw1apex = GameObject.Find ("/Pacemaker/PMWire1apex") as GameObject;
		pmw1lat = GameObject.Find ("/Pacemaker/PMWire1lat") as GameObject;
		pmw1sept = GameObject.Find ("/Pacemaker/PMWire1sept") as GameObject;
		pmw2 = GameObject.Find ("/Pacemaker/PMWire2") as GameObject;
		pmw3lat = GameObject.Find ("/Pacemaker/PMWire3lat") as GameObject;
		pmw3post = GameObject.Find ("/Pacemaker/PMWire3post") as GameObject;
		
		epwire = GameObject.Find ("/EPwire") as GameObject;
		
	}

	/// <summary>
	/// Turns flag requests into renderer changes once per frame. A flag is cleared right after its
	/// handler runs, so it acts once even if no other script resets it. When both halves of a
	/// show/hide pair are set in the same frame, the hide block runs second and wins. A handler
	/// that only raises other flags (showExtraAnatomy) sees its requests served on the next frame
	/// for blocks that come earlier in this method.
	/// </summary>
	void Update () {
		// Nothing is served while glo.go is false. Flags raised then stay set and are all handled
		// on the first frame after it turns true.
		if(glo.go){
			if(glo.showAnat){
				showAnat();
				glo.showAnat = false;
			}
			if(glo.hideAnat){
				hideAnat();
				glo.hideAnat = false;
			}
			
			if(glo.setXrayA){
				xrayAnatA();
				glo.setXrayA = false;
			}
			if(glo.setXrayV){
				xrayAnatV();
				glo.setXrayV = false;
			}
			
			if(glo.setOPbwA){
				opbwAnatA();
				glo.setOPbwA = false;
			}
			if(glo.setOPbwV){
				opbwAnatV();
				glo.setOPbwV = false;
			}
			
			if(glo.setOPcolA){
				opcolAnatA();
				glo.setOPcolA = false;
			}
			if(glo.setOPcolV){
				opcolAnatV();
				glo.setOPcolV = false;
			}
			
			if(glo.setCrossA){
				crossAnatA();
				glo.setCrossA = false;
			}
			if(glo.setCrossV){
				crossAnatV();
				glo.setCrossV = false;
			}
			
			if(glo.setFullA){
				fullAnatA();
				glo.setFullA = false;
			}
			if(glo.setFullV){
				fullAnatV();
				glo.setFullV = false;
			}
			
			if(glo.showAtria){
				showAtria();
				glo.showAtria = false;
			}
			if(glo.hideAtria){
				hideAtria();
				glo.hideAtria = false;
			}
			
			if(glo.showSAAV){
				showSAAV();
				glo.showSAAV = false;
			}
			if(glo.hideSAAV){
				hideSAAV();
				glo.hideSAAV = false;
			}
			
			if(glo.showCS){
				showCS();
				glo.showCS = false;
			}
			if (glo.hideCS) {
				hideCS();
				glo.hideCS = false;
			}
			
			// CT_CT is toggled directly here. showAnat and hideAnat also set its renderer, so
			// whichever of them ran last decides its state.
			if(glo.showCT){
				ct.GetComponent<Renderer>().enabled = true;
				glo.showCT = false;
			}
			if(glo.hideCT){
				ct.GetComponent<Renderer>().enabled = false;
				glo.hideCT = false;
			}
			
			if(glo.showVentricles){
				showVentricles();
				glo.showVentricles = false;
			}
			if(glo.hideVentricles){
				hideVentricles();
				glo.hideVentricles = false;
			}
			
			if(glo.setValveOP){
				setValveOP();
				glo.setValveOP = false;
			}
			if(glo.setValveTR){
				setValveTR();
				glo.setValveTR = false;
			}
			
			if(glo.showAorticValve){
				avalve.GetComponent<Renderer>().enabled = true;
				glo.showAorticValve = false;
			}
			if(glo.hideAorticValve){
				avalve.GetComponent<Renderer>().enabled = false;
				glo.hideAorticValve = false;
			}
			if(glo.showPulmonaryValve){
				pvalve.GetComponent<Renderer>().enabled = true;
				glo.showPulmonaryValve = false;
			}
			if(glo.hidePulmonaryValve){
				pvalve.GetComponent<Renderer>().enabled = false;
				glo.hidePulmonaryValve = false;
			}
			if(glo.showBicuspidValve){
				bvalve.GetComponent<Renderer>().enabled = true;
				glo.showBicuspidValve = false;
			}
			if(glo.hideBicuspidValve){
				bvalve.GetComponent<Renderer>().enabled = false;
				glo.hideBicuspidValve = false;
			}
			if(glo.showTricuspidValve){
				tvalve.GetComponent<Renderer>().enabled = true;
				glo.showTricuspidValve = false;
			}
			if(glo.hideTricuspidValve){
				tvalve.GetComponent<Renderer>().enabled = false;
				glo.hideTricuspidValve = false;
			}
			
			if(glo.showCoronaryA){
				ca.GetComponent<Renderer>().enabled = true;
				glo.showCoronaryA = false;
			}
			if(glo.hideCoronaryA){
				ca.GetComponent<Renderer>().enabled = false;
				glo.hideCoronaryA = false;
			}
			
			if(glo.showCoronaryV){
				showCoronaryV();
				glo.showCoronaryV = false;
			}
			if(glo.hideCoronaryV){
				hideCoronaryV();
				glo.hideCoronaryV = false;
			}
			
			// Sets only the coronary artery mesh to the P material. setCoronaryOP and
			// setCoronaryTR set both coronary meshes.
			if(glo.setCoronaryAP){
				ca.GetComponent<Renderer>().material = arteryPM;
				glo.setCoronaryAP = false;
			}
			if(glo.setCoronaryOP){
				setCoronaryOP();
				glo.setCoronaryOP = false;
			}
			if(glo.setCoronaryTR){
				setCoronaryTR();
				glo.setCoronaryTR = false;
			}
			
			if(glo.setAorticArchOP){
				// Single-object requests below follow one shape: OP assigns the M material, TR
				// assigns the XM material, and show/hide toggle the renderer.
				aa.GetComponent<Renderer>().material = arteryM;
				glo.setAorticArchOP = false;
			}
			if(glo.setAorticArchTR){
				aa.GetComponent<Renderer>().material = arteryXM;
				glo.setAorticArchTR = false;
			}
			if(glo.showAorticArch){
				aa.GetComponent<Renderer>().enabled = true;
				glo.showAorticArch = false;
			}
			if(glo.hideAorticArch){
				aa.GetComponent<Renderer>().enabled = false;
				glo.hideAorticArch = false;
			}
			
			if(glo.setPulmonaryTrunkOP){
				// The pulmonary trunk, subclavian, jugular, femoral, iliac and inferior vena cava
				// requests use the vein materials. The aortic arch and carotid requests use the
				// artery materials.
				pt.GetComponent<Renderer>().material = veinM;
				glo.setPulmonaryTrunkOP = false;
			}
			if(glo.setPulmonaryTrunkTR){
				pt.GetComponent<Renderer>().material = veinXM;
				glo.setPulmonaryTrunkTR = false;
			}
			if(glo.showPulmonaryTrunk){
				pt.GetComponent<Renderer>().enabled = true;
				glo.showPulmonaryTrunk = false;
			}
			if(glo.hidePulmonaryTrunk){
				pt.GetComponent<Renderer>().enabled = false;
				glo.hidePulmonaryTrunk = false;
			}
			
			if(glo.setSubclavianOP){
				subclavian.GetComponent<Renderer>().material = veinM;
				glo.setSubclavianOP = false;
			}
			if(glo.setSubclavianTR){
				subclavian.GetComponent<Renderer>().material = veinXM;
				glo.setSubclavianTR = false;
			}
			if(glo.showSubclavian){
				subclavian.GetComponent<Renderer>().enabled = true;
				glo.showSubclavian = false;
			}
			if(glo.hideSubclavian){
				subclavian.GetComponent<Renderer>().enabled = false;
				glo.hideSubclavian = false;
			}
			
			if(glo.setJugularOP){
				jugular.GetComponent<Renderer>().material = veinM;
				glo.setJugularOP = false;
			}
			if(glo.setJugularTR){
				jugular.GetComponent<Renderer>().material = veinXM;
				glo.setJugularTR = false;
			}
			if(glo.showJugular){
				jugular.GetComponent<Renderer>().enabled = true;
				glo.showJugular = false;
			}
			if(glo.hideJugular){
				jugular.GetComponent<Renderer>().enabled = false;
				glo.hideJugular = false;
			}
			
			if(glo.setFemoralOP){
				femoral.GetComponent<Renderer>().material = veinM;
				glo.setFemoralOP = false;
			}
			if(glo.setFemoralTR){
				femoral.GetComponent<Renderer>().material = veinXM;
				glo.setFemoralTR = false;
			}
			if(glo.showFemoral){
				femoral.GetComponent<Renderer>().enabled = true;
				glo.showFemoral = false;
			}
			if(glo.hideFemoral){
				femoral.GetComponent<Renderer>().enabled = false;
				glo.hideFemoral = false;
			}
			
			//recall X: femoral veins replaced by iliac
			if(glo.setIliacOP){
				iliac.GetComponent<Renderer>().material = veinM;
				glo.setIliacOP = false;
			}
			if(glo.setIliacTR){
				iliac.GetComponent<Renderer>().material = veinXM;
				glo.setIliacTR = false;
			}
			if(glo.showIliac){
				iliac.GetComponent<Renderer>().enabled = true;
				glo.showIliac = false;
			}
			if(glo.hideIliac){
				iliac.GetComponent<Renderer>().enabled = false;
				glo.hideIliac = false;
			}
			
			if(glo.setVenaCavaInfOP){
				venaCavaInf.GetComponent<Renderer>().material = veinM;
				glo.setVenaCavaInfOP = false;
			}
			if(glo.setVenaCavaInfTR){
				venaCavaInf.GetComponent<Renderer>().material = veinXM;
				glo.setVenaCavaInfTR = false;
			}
			if(glo.showVenaCavaInf){
				venaCavaInf.GetComponent<Renderer>().enabled = true;
				glo.showVenaCavaInf = false;
			}
			if(glo.hideVenaCavaInf){
				venaCavaInf.GetComponent<Renderer>().enabled = false;
				glo.hideVenaCavaInf = false;
			}
			
			if(glo.setPulmonaryVeinsOP){
				// The four pulmonary vein meshes are handled as one group, and the OP/TR handlers
				// give them the artery materials.
				setPulmonaryVeinsOP();
				glo.setPulmonaryVeinsOP = false;
			}
			if(glo.setPulmonaryVeinsTR){
				setPulmonaryVeinsTR();
				glo.setPulmonaryVeinsTR = false;
			}
			if(glo.showPulmonaryVeins){
				showPulmonaryVeins();
				glo.showPulmonaryVeins = false;
			}
			if(glo.hidePulmonaryVeins){
				hidePulmonaryVeins();
				glo.hidePulmonaryVeins = false;
			}
			
			if(glo.setCarotidOP){
				carotid.GetComponent<Renderer>().material = arteryM;
				glo.setCarotidOP = false;
			}
			if(glo.setCarotidTR){
				carotid.GetComponent<Renderer>().material = arteryXM;
				glo.setCarotidTR = false;
			}
			if(glo.showCarotid){
				carotid.GetComponent<Renderer>().enabled = true;
				glo.showCarotid = false;
			}
			if(glo.hideCarotid){
				carotid.GetComponent<Renderer>().enabled = false;
				glo.hideCarotid = false;
			}
			
			if(glo.showCerebrum){
				cerebrum_left.GetComponent<Renderer>().enabled = true;
				cerebrum_right.GetComponent<Renderer>().enabled = true;
				glo.showCerebrum = false;
			}
			if(glo.hideCerebrum){
				cerebrum_left.GetComponent<Renderer>().enabled = false;
				cerebrum_right.GetComponent<Renderer>().enabled = false;
				glo.hideCerebrum = false;
			}
			
			if(glo.showLungs){
			 showLungs();
			 glo.showLungs = false;
			}
			if(glo.hideLungs){
			 hideLungs();
			 glo.hideLungs = false;
			}
			
			if(glo.showTorso){
				showTorso();
				glo.showTorso = false;
			}
			if(glo.hideTorso){
				hideTorso();
				glo.hideTorso = false;
			}
			
			if(glo.showBones){
			 showBones();
			 glo.showBones = false;
			}
			if(glo.hideBones){
			 hideBones();
			 glo.hideBones = false;
			}
			
			if(glo.showDiaphragm){
				diaphragm.GetComponent<Renderer>().enabled = true;
				glo.showDiaphragm = false;
			}
			if(glo.hideDiaphragm){
				diaphragm.GetComponent<Renderer>().enabled = false;
				glo.hideDiaphragm = false;
			}
			
			if(glo.showPhrenic){
				phrenicL.GetComponent<Renderer>().enabled = true;
				phrenicR.GetComponent<Renderer>().enabled = true;
				glo.showPhrenic = false;
			}
			if(glo.hidePhrenic){
				phrenicL.GetComponent<Renderer>().enabled = false;
				phrenicR.GetComponent<Renderer>().enabled = false;
				glo.hidePhrenic = false;
			}
		
			if(glo.showExtraAnatomy){
				// showExtraAnatomy mostly raises further flags. The valve, vessel and pulmonary
				// vein blocks above it are served on the next frame, while the lungs are shown at
				// once.
				showExtraAnatomy();
				glo.showExtraAnatomy = false;
			}
			if(glo.hideExtraAnatomy){
				hideExtraAnatomy();
				glo.hideExtraAnatomy = false;
			}
			
			if(glo.showStrokeAnatomy){
				showStrokeAnatomy();
				glo.showStrokeAnatomy = false;
			}
			if(glo.hideStrokeAnatomy){
				hideStrokeAnatomy();
				glo.hideStrokeAnatomy = false;
			}
			
			if(glo.showPM){
				// Chooses between the two pacemaker models. The wires are switched separately by
				// the PMW flags that follow.
				showPM();
				glo.showPM = false;
			}
			if(glo.hidePM){
				hidePM();
				glo.hidePM = false;
			}
			
			if(glo.showPMW1apex){
				pmw1apex.GetComponent<Renderer>().enabled = true;
				glo.showPMW1apex = false;
			}
			if(glo.hidePMW1apex){
				pmw1apex.GetComponent<Renderer>().enabled = false;
				glo.hidePMW1apex = false;
			}
			if(glo.showPMW1lat){
				pmw1lat.GetComponent<Renderer>().enabled = true;
				glo.showPMW1lat = false;
			}
			if(glo.hidePMW1lat){
				pmw1lat.GetComponent<Renderer>().enabled = false;
				glo.hidePMW1lat = false;
			}
			if(glo.showPMW1sept){
				pmw1sept.GetComponent<Renderer>().enabled = true;
				glo.showPMW1sept = false;
			}
			if(glo.hidePMW1sept){
				pmw1sept.GetComponent<Renderer>().enabled = false;
				glo.hidePMW1sept = false;
			}
			if(glo.showPMW2){
				pmw2.GetComponent<Renderer>().enabled = true;
				glo.showPMW2 = false;
			}
			if(glo.hidePMW2){
				pmw2.GetComponent<Renderer>().enabled = false;
				glo.hidePMW2 = false;
			}
			if(glo.showPMW3lat){
				pmw3lat.GetComponent<Renderer>().enabled = true;
				glo.showPMW3lat = false;
			}
			if(glo.hidePMW3lat){
				pmw3lat.GetComponent<Renderer>().enabled = false;
				glo.hidePMW3lat = false;
			}
			if(glo.showPMW3post){
				pmw3post.GetComponent<Renderer>().enabled = true;
				glo.showPMW3post = false;
			}
			if(glo.hidePMW3post){
				pmw3post.GetComponent<Renderer>().enabled = false;
				glo.hidePMW3post = false;
			}
			
			if(glo.hidePacemaker){
				// Hides both models and all six wires in one call, unlike hidePM, which hides only
				// the models.
				hidePacemaker();
				glo.hidePacemaker = false;
			}

			if(glo.defibShakeAnatomy){
				// The coroutine moves the objects now and moves them back after glo.defibShakeDT
				// seconds. The flag is cleared at once, so one request gives one shake.
				StartCoroutine(defibShakeAnatomy());
				glo.defibShakeAnatomy = false;
			}
			
			// Phrenic stimulation effect
			if(glo.phrenicCaptureF && glo.paSpikeVpF && !glo.paLVLATPOSTF){
				// This flag set is not cleared here, so a new twitch coroutine starts on every
				// frame while all three conditions hold. Each one moves the diaphragm and phrenic
				// meshes up and then undoes its own move, so the net offset returns to zero once
				// all of them finish.
				StartCoroutine(diaphragmTwitch());
			}
		}//go phase
	}

	/// <summary>
	/// Restores heart visibility from the current mode flags, without changing materials. For atria
	/// and ventricles, crossFA/crossFV choose between the separate cross-section mesh and the full
	/// meshes. showLeft and showRight then decide which full meshes appear. Each if/!if pair sets
	/// the renderer one way or the other, so every chamber ends in a defined state.
	/// </summary>
	private void showAnat(){
		//=== Hearts ===//
		if(glo.crossFA){
			// Cross-section view: the full la/ra meshes are always hidden and lab/rab always
			// shown, whatever showLeft and showRight say.
			la.GetComponent<Renderer>().enabled = false;
			ra.GetComponent<Renderer>().enabled = false;
			lab.GetComponent<Renderer>().enabled = true;
			rab.GetComponent<Renderer>().enabled = true;
			
			// With coronaryF off, csb is shown in place of cs. With it on, cs stays in its full
			// form.
			if(!glo.coronaryF){
				cs.GetComponent<Renderer>().enabled = false;
				csb.GetComponent<Renderer>().enabled = true;
			}
			else {//KEEP chordae&valve if OFF
				cs.GetComponent<Renderer>().enabled = true;
				csb.GetComponent<Renderer>().enabled = false;
			}
			
		}
		else {
			if(glo.showLeft){
				la.GetComponent<Renderer>().enabled = true;
			}
			if(!glo.showLeft){
				la.GetComponent<Renderer>().enabled = false;
			}
			if(glo.showRight){
				ra.GetComponent<Renderer>().enabled = true;
				// cs follows ra on, but when ra turns off, cs is left on if coronaryF is set.
				cs.GetComponent<Renderer>().enabled = true;
			}
			if(!glo.showRight){
				ra.GetComponent<Renderer>().enabled = false;
				if(!glo.coronaryF){
					cs.GetComponent<Renderer>().enabled = false;
				}
			}
			// Outside the cross-section view, the cross-section partners are always turned off, so
			// the two forms never show together.
			lab.GetComponent<Renderer>().enabled = false;
			rab.GetComponent<Renderer>().enabled = false;
			csb.GetComponent<Renderer>().enabled = false;
		}//on

		if(glo.crossFV){
			// Cross-section view for ventricles replaces lv and rv with the single vb mesh.
			lv.GetComponent<Renderer>().enabled = false;
			rv.GetComponent<Renderer>().enabled = false;
			vb.GetComponent<Renderer>().enabled = true;
				//glo.extraF ~ allways on for x-sectioned ventricles
				//turned ON by appear function but not OFF by hidden
			ct.GetComponent<Renderer>().enabled = true;
		}
		else {
			if(glo.showLeft){
				lv.GetComponent<Renderer>().enabled = true;
			}
			if(!glo.showLeft){
				lv.GetComponent<Renderer>().enabled = false;
			}
			if(glo.showRight){
				rv.GetComponent<Renderer>().enabled = true;
			}
			if(!glo.showRight){
				rv.GetComponent<Renderer>().enabled = false;
			}
			vb.GetComponent<Renderer>().enabled = false;
			
			// CT_CT is turned on in both branches, so showAnat always shows it.
			ct.GetComponent<Renderer>().enabled = true;
		}//on
		
		//KEEP chordae&valve if on+
		if(!glo.conF){//squeeze-out
			// sa and av are shown only when glo.conF is false. When it is true, showAnat leaves
			// them as they were.
			sa.GetComponent<Renderer>().enabled = true;
			av.GetComponent<Renderer>().enabled = true;
		}
	}
	
	/// <summary>
	/// Hides every heart mesh, including the cross-section forms. cs is kept when coronaryF is set,
	/// so it can stay visible alongside the coronary veins.
	/// </summary>
	private void hideAnat(){
		la.GetComponent<Renderer>().enabled = false;
		ra.GetComponent<Renderer>().enabled = false;
		lv.GetComponent<Renderer>().enabled = false;
		rv.GetComponent<Renderer>().enabled = false;
		lab.GetComponent<Renderer>().enabled = false;
		rab.GetComponent<Renderer>().enabled = false;
		vb.GetComponent<Renderer>().enabled = false;
		ct.GetComponent<Renderer>().enabled = false;
		sa.GetComponent<Renderer>().enabled = false;
		av.GetComponent<Renderer>().enabled = false;
		csb.GetComponent<Renderer>().enabled = false;
		
		if(!glo.coronaryF){
			cs.GetComponent<Renderer>().enabled = false;
		}//KEEP chordae&valve if on+
	}
	
	//= ATRIA =//
	private void showAtria(){
		//left heart independent rotation
		if(glo.crossFA){
			// Same atrium logic as showAnat without the ventricle part. Here the cs/csb branch is
			// written with the coronaryF test the other way round, but the outcome is the same:
			// coronaryF on keeps cs, off shows csb.
			la.GetComponent<Renderer>().enabled = false;
			ra.GetComponent<Renderer>().enabled = false;
			lab.GetComponent<Renderer>().enabled = true;
			rab.GetComponent<Renderer>().enabled = true;
			
			if(glo.coronaryF){
				cs.GetComponent<Renderer>().enabled = true;
				csb.GetComponent<Renderer>().enabled = false;
			}
			else {
				cs.GetComponent<Renderer>().enabled = false;
				csb.GetComponent<Renderer>().enabled = true;
			}
			
		}
		else {
			if(glo.showLeft){
				la.GetComponent<Renderer>().enabled = true;
			}
			if(!glo.showLeft){
				la.GetComponent<Renderer>().enabled = false;
			}
			if(glo.showRight){
				ra.GetComponent<Renderer>().enabled = true;
				cs.GetComponent<Renderer>().enabled = true;
			}
			if(!glo.showRight){
				ra.GetComponent<Renderer>().enabled = false;
				if(!glo.coronaryF){
					cs.GetComponent<Renderer>().enabled = false;
				}
			}
			lab.GetComponent<Renderer>().enabled = false;
			rab.GetComponent<Renderer>().enabled = false;
			csb.GetComponent<Renderer>().enabled = false;
		}

		// As in showAnat, sa and av reappear only when conF is false.
		if(!glo.conF){
			sa.GetComponent<Renderer>().enabled = true;
			av.GetComponent<Renderer>().enabled = true;
		}
	}
	
	private void hideAtria(){
		// Leaves the ventricles untouched. cs survives when coronaryF is set, while csb is always
		// hidden.
		la.GetComponent<Renderer>().enabled = false;
		ra.GetComponent<Renderer>().enabled = false;
		lab.GetComponent<Renderer>().enabled = false;
		rab.GetComponent<Renderer>().enabled = false;
		sa.GetComponent<Renderer>().enabled = false;
		av.GetComponent<Renderer>().enabled = false;

		if(!glo.coronaryF){
			cs.GetComponent<Renderer>().enabled = false;
		}//KEEP chordae&valve if on+
		csb.GetComponent<Renderer>().enabled = false;
	}

	//= SAAV Rings =//
	private void showSAAV(){
		// Unconditional, unlike showAnat and showAtria, which also check conF.
		sa.GetComponent<Renderer>().enabled = true;
		av.GetComponent<Renderer>().enabled = true;
	}
	
	private void hideSAAV(){
		sa.GetComponent<Renderer>().enabled = false;
		av.GetComponent<Renderer>().enabled = false;
	}

	//= C_SINUS =//
	private void showCS(){
		// Shows only the form that matches the current atrium view: csb when crossFA is set, cs
		// otherwise.
		if(glo.crossFA){
			csb.GetComponent<Renderer>().enabled = true;
		}
		else {
			cs.GetComponent<Renderer>().enabled = true;
		}
	}
	
	private void hideCS(){
		// csb always goes off. cs stays on when coronaryF is set.
		csb.GetComponent<Renderer>().enabled = false;
		if(!glo.coronaryF){
			cs.GetComponent<Renderer>().enabled = false;
		}//KEEP chordae&valve if on+
	}

	//= Ventricles =//
	private void showVentricles(){
		// Same ventricle logic as the second half of showAnat, but CT_CT is not touched here.
		if(glo.crossFV){
			lv.GetComponent<Renderer>().enabled = false;
			rv.GetComponent<Renderer>().enabled = false;
			vb.GetComponent<Renderer>().enabled = true;
		}
		else {//end of x-sect
			if(glo.showLeft){
				lv.GetComponent<Renderer>().enabled = true;
			}
			if(!glo.showLeft){
				lv.GetComponent<Renderer>().enabled = false;
			}
			if(glo.showRight){
				rv.GetComponent<Renderer>().enabled = true;
			}
			if(!glo.showRight){
				rv.GetComponent<Renderer>().enabled = false;
			}
			vb.GetComponent<Renderer>().enabled = false;
		}//end of x-sect
	}
	
	private void hideVentricles(){
		// Hides all three ventricle meshes, whichever view is active.
		lv.GetComponent<Renderer>().enabled = false;
		rv.GetComponent<Renderer>().enabled = false;
		vb.GetComponent<Renderer>().enabled = false;
	}
	
	//Xray
	private void xrayAnatA(){
		// Sets materials only, leaving visibility alone. Both forms of each pair get the same
		// material, so switching between cross-section and full view keeps the look.
		la.GetComponent<Renderer>().material = atriumXM;
		lab.GetComponent<Renderer>().material = atriumXM;
		ra.GetComponent<Renderer>().material = atriumXM;
		rab.GetComponent<Renderer>().material = atriumXM;
		cs.GetComponent<Renderer>().material = veinXM;
		csb.GetComponent<Renderer>().material = veinXM;
		sa.GetComponent<Renderer>().material = saavXM;
		av.GetComponent<Renderer>().material = saavXM;
	}
	
	private void xrayAnatV(){
		// Ventricle counterpart of xrayAnatA, applied to lv, rv and vb alike.
		lv.GetComponent<Renderer>().material = ventricleXM;
		rv.GetComponent<Renderer>().material = ventricleXM;
		vb.GetComponent<Renderer>().material = ventricleXM;
	}

	private void opcolAnatA(){
		la.GetComponent<Renderer>().material = atriumM;
		lab.GetComponent<Renderer>().material = atriumM;
		ra.GetComponent<Renderer>().material = atriumM;
		rab.GetComponent<Renderer>().material = atriumM;
		cs.GetComponent<Renderer>().material = veinM;
		csb.GetComponent<Renderer>().material = veinM;
		sa.GetComponent<Renderer>().material = saavM;
		av.GetComponent<Renderer>().material = saavM;
	}
	
	private void opbwAnatA(){
		// Gives the atria the WM material but keeps the vein material on cs/csb and the XM
		// material on sa/av.
		la.GetComponent<Renderer>().material = atriumWM;
		lab.GetComponent<Renderer>().material = atriumWM;
		ra.GetComponent<Renderer>().material = atriumWM;
		rab.GetComponent<Renderer>().material = atriumWM;
		cs.GetComponent<Renderer>().material = veinM;
		csb.GetComponent<Renderer>().material = veinM;
		sa.GetComponent<Renderer>().material = saavXM;
		av.GetComponent<Renderer>().material = saavXM;
	}
	
	private void opcolAnatV(){
		// Ventricle OP colour set, applied to all three ventricle meshes.
		lv.GetComponent<Renderer>().material = ventricleM;
		rv.GetComponent<Renderer>().material = ventricleM;
		vb.GetComponent<Renderer>().material = ventricleM;
	}

	private void opbwAnatV(){
		// Ventricle OP WM set, applied to all three ventricle meshes.
		lv.GetComponent<Renderer>().material = ventricleWM;
		rv.GetComponent<Renderer>().material = ventricleWM;
		vb.GetComponent<Renderer>().material = ventricleWM;
	}

	//Cross
	private void crossAnatA(){
		// Swaps only the atria that are visible right now, so a hidden chamber stays hidden in the
		// cross-section view.
		if(la.GetComponent<Renderer>().enabled){ 
			la.GetComponent<Renderer>().enabled = false;
			lab.GetComponent<Renderer>().enabled = true;
		}
		if(ra.GetComponent<Renderer>().enabled){ 
			ra.GetComponent<Renderer>().enabled = false;
			rab.GetComponent<Renderer>().enabled = true;
		}
		// The choice between cs and csb is taken from whether the coronary vein renderer is on,
		// not from glo.coronaryF as in showAtria. For example, with cv visible, cs stays and csb
		// is hidden.
		if(cv.GetComponent<Renderer>().enabled){
			cs.GetComponent<Renderer>().enabled = true;
			csb.GetComponent<Renderer>().enabled = false;
		}
		else{
			cs.GetComponent<Renderer>().enabled = false;
			csb.GetComponent<Renderer>().enabled = true;
		}
		
		// sa and av are shown unconditionally here.
		sa.GetComponent<Renderer>().enabled = true;
		av.GetComponent<Renderer>().enabled = true;
	}
	
	private void crossAnatV(){
		// Switches to vb if either ventricle is visible. With both hidden, nothing changes, so vb
		// is not shown over an empty view.
		if(lv.GetComponent<Renderer>().enabled || rv.GetComponent<Renderer>().enabled){ 
			lv.GetComponent<Renderer>().enabled = false;
			rv.GetComponent<Renderer>().enabled = false;
			vb.GetComponent<Renderer>().enabled = true;
		}
	}

	//Full (reset)
	private void fullAnatA(){			
		// Returns atria to the full view. cs follows showRight directly, with no coronaryF
		// exception, and sa/av are always shown.
		if(glo.showLeft){
			la.GetComponent<Renderer>().enabled = true;
		}
		if(!glo.showLeft){//chk left chamber
			la.GetComponent<Renderer>().enabled = false;
		}
		if(glo.showRight){
			ra.GetComponent<Renderer>().enabled = true;
			cs.GetComponent<Renderer>().enabled = true;
		}
		if(!glo.showRight){//chk right chamber
			ra.GetComponent<Renderer>().enabled = false;
			// When showRight is false, cs is hidden here even if coronaryF is set.
			cs.GetComponent<Renderer>().enabled = false;
		}
		
		sa.GetComponent<Renderer>().enabled = true;
		av.GetComponent<Renderer>().enabled = true;
		
		lab.GetComponent<Renderer>().enabled = false;
		rab.GetComponent<Renderer>().enabled = false;
		csb.GetComponent<Renderer>().enabled = false;
	}
	
	private void fullAnatV(){
		// Returns ventricles to the full view from showLeft/showRight, and vb is always hidden.
		if(glo.showLeft){
			lv.GetComponent<Renderer>().enabled = true;
		}
		if(!glo.showLeft){//chk left chamber
			lv.GetComponent<Renderer>().enabled = false;
		}
		if(glo.showRight){
			rv.GetComponent<Renderer>().enabled = true;
		}
		if(!glo.showRight){//chk right chamber
			rv.GetComponent<Renderer>().enabled = false;
		}
		vb.GetComponent<Renderer>().enabled = false;
	}

	//== Coronary ==//
	private void showCoronaryV(){
		// Showing the coronary veins forces cs on and csb off, even in the cross-section atrium
		// view.
		cv.GetComponent<Renderer>().enabled = true;
		cs.GetComponent<Renderer>().enabled = true;
		csb.GetComponent<Renderer>().enabled = false;
	}
	
	/// <summary>
	/// Hides cv, then puts the cs/csb partner back as the atrium view needs it.
	/// </summary>
	private void hideCoronaryV(){//keep c-sinus flags valves
		cv.GetComponent<Renderer>().enabled = false;
		// glo.aVisF decides whether either form stays. If it is true, crossFA picks csb or cs. If
		// it is false, both are hidden.
		if(glo.aVisF){
			if(glo.crossFA){
				csb.GetComponent<Renderer>().enabled = true;
				cs.GetComponent<Renderer>().enabled = false;
			}
			else{
				cs.GetComponent<Renderer>().enabled = true;
				csb.GetComponent<Renderer>().enabled = false;
			}
		}
		else {
			cs.GetComponent<Renderer>().enabled = false;
			csb.GetComponent<Renderer>().enabled = false;
		}
	}


	private void setCoronaryOP(){
		// Switches the artery and vein coronary meshes together. setCoronaryTR below is the XM
		// counterpart.
		ca.GetComponent<Renderer>().material = arteryM;
		cv.GetComponent<Renderer>().material = veinM;
	}
	
	private void setCoronaryTR(){
		ca.GetComponent<Renderer>().material = arteryXM;
		cv.GetComponent<Renderer>().material = veinXM;
	}




	//== Bones ==//
	private void showBones(){
		// The four bone meshes switch as one group.
		clavicle.GetComponent<Renderer>().enabled = true;
		rib.GetComponent<Renderer>().enabled = true;
		costalCartilage.GetComponent<Renderer>().enabled = true;
		hip.GetComponent<Renderer>().enabled = true;
	}
	
	private void hideBones(){
		clavicle.GetComponent<Renderer>().enabled = false;
		rib.GetComponent<Renderer>().enabled = false;
		costalCartilage.GetComponent<Renderer>().enabled = false;
		hip.GetComponent<Renderer>().enabled = false;
	}
	
	
	
	//=== PULMONARY VEINS ===//
	private void showPulmonaryVeins(){
		// The four pulmonary vein meshes always switch together. No request here acts on one
		// alone.
		pvLI.GetComponent<Renderer>().enabled = true;
		pvLS.GetComponent<Renderer>().enabled = true;
		pvRI.GetComponent<Renderer>().enabled = true;
		pvRS.GetComponent<Renderer>().enabled = true;
	}
	
	private void hidePulmonaryVeins(){
		pvLI.GetComponent<Renderer>().enabled = false;
		pvLS.GetComponent<Renderer>().enabled = false;
		pvRI.GetComponent<Renderer>().enabled = false;
		pvRS.GetComponent<Renderer>().enabled = false;
	}
	
	private void setPulmonaryVeinsOP(){
		// These meshes take the artery materials, while the pulmonary trunk takes the vein ones in
		// Update.
		pvLI.GetComponent<Renderer>().material = arteryM;
		pvLS.GetComponent<Renderer>().material = arteryM;
		pvRI.GetComponent<Renderer>().material = arteryM;
		pvRS.GetComponent<Renderer>().material = arteryM;
	}
	
	private void setPulmonaryVeinsTR(){
		pvLI.GetComponent<Renderer>().material = arteryXM;
		pvLS.GetComponent<Renderer>().material = arteryXM;
		pvRI.GetComponent<Renderer>().material = arteryXM;
		pvRS.GetComponent<Renderer>().material = arteryXM;
	}
	

	//= Torso =//
	private void showTorso(){
		// Both torso meshes get skinXM first, so whichever one is shown has the same material.
		torsoHead.GetComponent<Renderer>().material = skinXM;
		torsoDogVET.GetComponent<Renderer>().material = skinXM;
		// Product tags 4, 8 and 9 show the dog torso. Any other tag shows the human torso, so
		// exactly one of the two is visible.
		if(glo.productTag == 4 || glo.productTag == 8 || glo.productTag == 9){//VET
			torsoDogVET.GetComponent<Renderer>().enabled = true;
			torsoHead.GetComponent<Renderer>().enabled = false;
		}
		else{//human
			torsoHead.GetComponent<Renderer>().enabled = true;
			torsoDogVET.GetComponent<Renderer>().enabled = false;
		}
	}
	
	private void hideTorso(){
		// Hides both torso meshes whichever product tag is set.
		torsoDogVET.GetComponent<Renderer>().enabled = false;
		torsoHead.GetComponent<Renderer>().enabled = false;
	}
	
	
	//= lungs =//
	private void showLungs(){
		// Both lung meshes switch together. showExtraAnatomy and hideExtraAnatomy call these
		// directly rather than through flags.
		lungL.GetComponent<Renderer>().enabled = true;
		lungR.GetComponent<Renderer>().enabled = true;
	}
	
	private void hideLungs(){
		lungL.GetComponent<Renderer>().enabled = false;
		lungR.GetComponent<Renderer>().enabled = false;
	}
	
	
	//== Valves ==//
	private void setValveOP(){
		// Sets all four valve meshes to one shared material. setValveTR is the XM counterpart.
		avalve.GetComponent<Renderer>().material = valveM;
		pvalve.GetComponent<Renderer>().material = valveM;
		bvalve.GetComponent<Renderer>().material = valveM;
		tvalve.GetComponent<Renderer>().material = valveM;
	}
	
	private void setValveTR(){
		avalve.GetComponent<Renderer>().material = valveXM;
		pvalve.GetComponent<Renderer>().material = valveXM;
		bvalve.GetComponent<Renderer>().material = valveXM;
		tvalve.GetComponent<Renderer>().material = valveXM;
	}
	

	//== Extras ==//
	private void showExtraAnatomy(){
		// Sets the valvesF/vesselsF state flags and queues show and TR-material requests for
		// Update instead of changing renderers here. The queued vessels therefore appear with XM
		// materials on the next frame.
		glo.valvesF = true;
		glo.showAorticValve = true;
		glo.showPulmonaryValve = true;
		glo.showBicuspidValve = true;
		glo.showTricuspidValve = true;
		glo.setValveTR = true;
		
		glo.vesselsF = true;
		glo.showAorticArch = true;
		glo.setAorticArchTR = true;
		glo.showPulmonaryTrunk = true;
		glo.setPulmonaryTrunkTR = true;
		glo.showPulmonaryVeins = true;
		glo.setPulmonaryVeinsTR = true;
		
		// Product tags other than 4, 8 and 9 also get the neck, head and pelvic vessels, the
		// cerebrum and the lungs.
		if(glo.productTag != 4 && glo.productTag != 8 && glo.productTag != 9){//ON human
			glo.showSubclavian = true;
			glo.setSubclavianTR = true;
			glo.showJugular = true;
			glo.setJugularTR = true;
			glo.showIliac = true;
			glo.setIliacTR = true;
			glo.showCerebrum = true;
			glo.showCarotid = true;
			glo.setCarotidTR = true;
		
			// The lungs are set directly here rather than queued, so they appear this frame, ahead
			// of the queued vessels.
			glo.lungsF = true;
			
			showLungs();//H-10
		}//human
	}
	
	/// <summary>
	/// Acts on renderers directly, so everything disappears this frame. It also hides the femoral
	/// mesh, which showExtraAnatomy never requests. Materials are left as they are.
	/// </summary>
	private void hideExtraAnatomy(){
		glo.valvesF = false;
		avalve.GetComponent<Renderer>().enabled = false;
		pvalve.GetComponent<Renderer>().enabled = false;
		bvalve.GetComponent<Renderer>().enabled = false;
		tvalve.GetComponent<Renderer>().enabled = false;
		
		glo.vesselsF = false;
		aa.GetComponent<Renderer>().enabled = false;
		pt.GetComponent<Renderer>().enabled = false;
		subclavian.GetComponent<Renderer>().enabled = false;
		jugular.GetComponent<Renderer>().enabled = false;
		
		carotid.GetComponent<Renderer>().enabled = false;
		femoral.GetComponent<Renderer>().enabled = false;
		iliac.GetComponent<Renderer>().enabled = false;
		cerebrum_left.GetComponent<Renderer>().enabled = false;
		cerebrum_right.GetComponent<Renderer>().enabled = false;
		
		hidePulmonaryVeins();
		
		glo.lungsF = false;
		hideLungs();
	}


	//== Stroke Anatomy ==//
	private void showStrokeAnatomy(){//ON
		// Swaps the aortic arch for its extended version and shows the carotid with the XM
		// material, plus both cerebrum halves.
		aa.GetComponent<Renderer>().enabled = false;
		aa_ext.GetComponent<Renderer>().enabled = true;
		
		carotid.GetComponent<Renderer>().material = arteryXM;
		carotid.GetComponent<Renderer>().enabled = true;
		cerebrum_left.GetComponent<Renderer>().enabled = true;
		cerebrum_right.GetComponent<Renderer>().enabled = true;
		
		// For product tags other than 4, 8 and 9, the human torso is shown as well and glo.torsoF
		// is set to true. The dog torso is not shown here for tags 4, 8 and 9.
		if(glo.productTag != 4 && glo.productTag != 8 && glo.productTag != 9){//ON human
			torsoHead.GetComponent<Renderer>().material = skinXM;
			glo.torsoF = true;
			torsoHead.GetComponent<Renderer>().enabled = true;
		}
	}
	
	private void hideStrokeAnatomy(){//OFF
		// Hides both arch meshes. The plain aortic arch is not restored here, so showing it needs
		// a separate showAorticArch request.
		aa.GetComponent<Renderer>().enabled = false;
		aa_ext.GetComponent<Renderer>().enabled = false;
		carotid.GetComponent<Renderer>().enabled = false;
		cerebrum_left.GetComponent<Renderer>().enabled = false;
		cerebrum_right.GetComponent<Renderer>().enabled = false;
		
		glo.torsoF = false;//torso OFF ~ H-10, MIMV1, H-12 end
		torsoHead.GetComponent<Renderer>().enabled = false;
	}



	//== PACEMAKER ==//
	private void showPM(){
		// userTag 15 picks the zalbefen model, and every other tag gets lorritra. Only the lorritra
		// body's material is chosen here: lorritraBodyM for userTag 2 or tutoLevelId 58, silverM
		// otherwise. The heads keep whatever material they already have.
		if(glo.userTag == 15){//ZALBEFEN
			zalbefenPMbody.GetComponent<Renderer>().enabled = true;
			zalbefenPMhead.GetComponent<Renderer>().enabled = true;
			
			lorritraPMbody.GetComponent<Renderer>().enabled = false;
			lorritraPMhead.GetComponent<Renderer>().enabled = false;
		}//ZALBEFEN
		else{//LORRITRA
			lorritraPMbody.GetComponent<Renderer>().enabled = true;
			lorritraPMhead.GetComponent<Renderer>().enabled = true;
			
			zalbefenPMbody.GetComponent<Renderer>().enabled = false;
			zalbefenPMhead.GetComponent<Renderer>().enabled = false;
			
			//colorize head+ create LORRITRA img
			if(glo.userTag == 2 || glo.tutoLevelId == 58){
				lorritraPMbody.GetComponent<Renderer>().material = lorritraBodyM;
			}
			else{
				lorritraPMbody.GetComponent<Renderer>().material = silverM;
			}
			
		}//LORRITRA
	}
	
	private void hidePM(){
		// Hides both pacemaker models but leaves the wires as they are.
		lorritraPMbody.GetComponent<Renderer>().enabled = false;
		lorritraPMhead.GetComponent<Renderer>().enabled = false;
		zalbefenPMbody.GetComponent<Renderer>().enabled = false;
		zalbefenPMhead.GetComponent<Renderer>().enabled = false;
	}

	private void hidePacemaker() {
		// Hides both models and all six wires, so nothing under the pacemaker models or wires
		// stays visible.
		lorritraPMbody.GetComponent<Renderer>().enabled = false;
		lorritraPMhead.GetComponent<Renderer>().enabled = false;
		zalbefenPMbody.GetComponent<Renderer>().enabled = false;
		zalbefenPMhead.GetComponent<Renderer>().enabled = false;
		pmw1apex.GetComponent<Renderer>().enabled = false;
		pmw1lat.GetComponent<Renderer>().enabled = false;
		pmw1sept.GetComponent<Renderer>().enabled = false;
		pmw2.GetComponent<Renderer>().enabled = false;
		pmw3lat.GetComponent<Renderer>().enabled = false;
		pmw3post.GetComponent<Renderer>().enabled = false;
	}
	
	
	//=== VENTRICULAR VIRTUAL DEFIB ===//
	IEnumerator defibShakeAnatomy(){
		// Moves the anatomy root, the pacemaker and the EP wire by 5 units on each world axis so
		// they stay aligned during the jolt. Objects outside these three roots, such as the dog
		// torso under "/Anatomy_VET", stay put.
		anat.transform.Translate(5.0f, 5.0f, 5.0f, Space.World);
		pacemaker.transform.Translate(5.0f, 5.0f, 5.0f, Space.World);
		epwire.transform.Translate(5.0f, 5.0f, 5.0f, Space.World);
		// WaitForSeconds uses scaled time. The reverse moves below bring each object back to where
		// it was before the shake, as long as nothing else moved it in between.
		yield return new WaitForSeconds(glo.defibShakeDT);
		anat.transform.Translate(-5.0f, -5.0f, -5.0f, Space.World);
		pacemaker.transform.Translate(-5.0f, -5.0f, -5.0f, Space.World);
		epwire.transform.Translate(-5.0f, -5.0f, -5.0f, Space.World);
	}
	
	/// <summary>
	/// Lifts the diaphragm and both phrenic meshes 5 units along world Y, waits glo.twichShakeDT
	/// seconds, then lowers them by the same amount.
	/// </summary>
	IEnumerator diaphragmTwitch(){
		diaphragm.transform.Translate(0.0f, 5.0f, 0.0f, Space.World);
		phrenicL.transform.Translate(0.0f, 5.0f, 0.0f, Space.World);
		phrenicR.transform.Translate(0.0f, 5.0f, 0.0f, Space.World);
		yield return new WaitForSeconds(glo.twichShakeDT);
		// Each call undoes exactly its own offset. Overlapping calls started on consecutive frames
		// therefore add up while they run and still settle back at the original height.
		diaphragm.transform.Translate(0.0f, -5.0f, 0.0f, Space.World);
		phrenicL.transform.Translate(0.0f, -5.0f, 0.0f, Space.World);
		phrenicR.transform.Translate(0.0f, -5.0f, 0.0f, Space.World);
	}

}
