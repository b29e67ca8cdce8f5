// Stand-in for the Unity scene, which is not in the repository: creates its objects, puts each script where the code finds it, and starts the player.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the scene as the editor would load it: every object at the path the scripts find it,
/// each script on the object where the code looks it up, added in an order that satisfies the
/// Awake dependencies, the inspector values nothing else sets, and blank art.
/// Scripts that nothing looks up sit on the object their own code works with: the Sim* on
/// /EP/Sim (which SimControl switches), SimControl on /EP, ECG on /ECG, AP/BBB/ContractCell on
/// their tissue, the map and wire colourers on their meshes, the WWW* windows on /Scr, and the
/// catheter scripts on each catheter under /CathNav.
/// Scripts left out: LoadVC (nothing references it, loadedVC is never read, and its files
/// cell/vent and cell/ventC are not part of the model data).
/// Scene frame (cell positions with x negated, as the loaders read them): +y is up, +z is
/// anterior (towards the AP camera) and -x is the patient's left.
/// </summary>
public class Scene
{
	// Art found by path, "parent: child child ...": each gets a MeshFilter and a MeshRenderer.
	static readonly string[] art = {
		"/Anatomy: A_Aortic_Arch A_Aortic_Arch_ext A_Carotid_left A_Coronary A_Coronary_Tree A_Pulmonary_Trunk B_Clavicle B_CostalCartilage B_Hip B_Rib CT_AV CT_CT CT_SA H_Aortic_Valve H_Bicuspid_Valve H_LA H_LAb H_LV H_Pulmonary_Valve H_RA H_RAb H_RV H_Tricuspid_Valve H_Vb M_Diaphragm N_Cerebrum_left N_Cerebrum_right N_Phrenic_Left N_Phrenic_Right R_Lung_Left R_Lung_Right S_Torso_Head V_CS V_CSb V_Coronary V_Femoral V_Iliac V_Jugular V_Pulmonary_Left_Inf V_Pulmonary_Left_Sup V_Pulmonary_Right_Inf V_Pulmonary_Right_Sup V_Subclavian V_Vena_Cava_Inf",
		"/Anatomy_VET/Dog: Dog_Torso",
		"/Anatomy_VET/Dog/Dog_ECG: CNTpvet CNTsvet LAvet LHvet Nvet RAvet V1vet V2vet V3vet V4vet V5vet V6vet",
		"/CON: LV_axis RV_axis Vb",
		"/ECG: CNT L1 L2 L3 LA LH N RA V1 V2 V3 V4 V5 V6",
		"/EP/Sur: CS CSb CT LA LAb RA RAb V Vb",
		"/EPwire: ABL CS HIS HRA RVA",
		"/Fiber: CT_ex",
		"/MainCamera/OrthoCamera: ecgPaper12 ecgPaper12L ecgPaper13 ecgPaper13L ecgPaper15",
		"/Marker: abl1 abl2 abl3 abl4 angle105 angle120 angle180b angle180g angle45 ant_axillary_plane1 ant_axillary_plane2 apA apLALa apLALv apLLa apLLv apLPSa apLPSv apLPa apLPv apRASa apRASv apRAa apRAv apRLa apRLv apRPa apRPv apV arrowAF arrowAPante arrowAPretro arrowAVA arrowAVR arrowSA1 arrowSA2 arrowVLR arrowVRL arrowVT avAbl avM axis0 axis0n axis100 axis150 axis160 axis40 axis60 axis90 axis90n axis_30 axis_30n axis_90 bbb2M bbbM bloodflowL11 bloodflowL12 bloodflowL13 bloodflowL14 bloodflowL21 bloodflowL22 bloodflowL23 bloodflowL24 bloodflowL31 bloodflowL32 bloodflowL33 bloodflowL34 bloodflowL41 bloodflowL42 bloodflowL43 bloodflowL44 bloodflowR11 bloodflowR12 bloodflowR13 bloodflowR14 bloodflowR21 bloodflowR22 bloodflowR23 bloodflowR24 bloodflowR31 bloodflowR32 bloodflowR33 bloodflowR34 clot clot_path cs12 cs34 cs56 cs78 cs910 csp1 csp10 csp2 csp3 csp4 csp5 csp6 csp7 csp8 csp9 cspLVS cspNSHB cspNSLAF cspNSLBB cspNSLPF cspNSRBB cspSHB cspSLAF cspSLBB cspSLPF cspSRBB his1 his2 his3 hra ischM ivc lineABL1 mid_axillary_plane1 mid_axillary_plane2 mid_clavicular_plane1 mid_clavicular_plane2 mvc paM0 paM1 paM2 paM3 paM4 paM5 paM6 paM7 paM8 paM9 paceVector1 paceVector10lat paceVector10post paceVector2 paceVector3lat paceVector3post paceVector4 paceVector5lat paceVector5post paceVector6 paceVector7 paceVector8lat paceVector8post paceVector9 rva saM slA slL1 slL2 slL3 slL4 slP slS spot stroke svc tpw10f tpw10j tpw11f tpw1fl tpw1fr tpw1jl tpw1jr tpw2fl tpw2fr tpw2jl tpw3fl tpw3fr tpw3jl tpw4fl tpw4fr tpw4jl tpw5fl tpw5fr tpw5jl tpw6fl tpw6fr tpw6jl tpw7f tpw7j tpw8f tpw8j tpw9f tpw9j tvc",
		"/Marker/avAbl: avAbl1 avAbl2 avAbl3 avAbl4",
		"/Marker/pviAbl: pviL pviR",
		"/Pacemaker: BSCPMHead PMWire1apex PMWire1lat PMWire1sept PMWire2 PMWire3lat PMWire3post SJMPMHead cspLeadD cspLeadR",
		"/Pacemaker/BSCPMHead: BSCPMBody",
		"/Pacemaker/SJMPMHead: SJMPMBody",
		"/psEP/kcl: LAap LVap RAap RVap",
		"/psEP/vh1: LVap RVap",
	};

	static Dictionary<string, GameObject> objs;
	static List<MonoBehaviour> scripts;
	static Dictionary<FieldInfo, object> blanks;

	public static void Main(string[] args)
	{
		Player.Configure(args);
		Build();
		Player.RunConsole(Console.In, Console.Out);
	}

	public static void Build()
	{
		objs = new Dictionary<string, GameObject>();
		scripts = new List<MonoBehaviour>();
		blanks = new Dictionary<FieldInfo, object>();
		Player.LoadScene(Create);
	}

	static void Create()
	{
		int i;

		// hierarchy
		foreach (string g in art)
		{
			string[] pc = g.Split(':');
			foreach (string c in pc[1].Trim().Split(' ')) Art(pc[0] + "/" + c);
		}
		for (i = 1; i <= 24; i++) Art("/Marker/pviAbl/pviL/pviL" + i);
		for (i = 1; i <= 30; i++) Art("/Marker/pviAbl/pviR/pviR" + i);
		Obj("/MainCamera/CamAt/Camera").AddComponent<Camera>();
		Obj("/MainCamera/DummyCamera").AddComponent<Camera>();
		Obj("/MainCamera/OrthoCamera").AddComponent<Camera>();
		for (i = 1; i <= 10; i++) Obj("/MainCamera/CamAt/Camera/snd" + i).AddComponent<AudioSource>();
		Obj("/MainCamera/CamAt/Camera/voice").AddComponent<AudioSource>();
		Obj("/EP/Par/A").AddComponent<ParticleSystem>();
		Obj("/EP/Par/CT").AddComponent<ParticleSystem>();
		Obj("/EP/Par/V").AddComponent<ParticleSystem>();

		// scripts, in Awake order: the loaders first (LoadSAAV after LoadA, LoadCA after LoadV, the
		// hood loaders after their tissue), Marker before LoadECGL, LoadCT before CameraCtrl, and
		// the surface scripts before SimControl and PsSimControl hide their objects
		Add("/Scr", typeof(Global), typeof(LoadF), typeof(Col), typeof(V), typeof(CameraSet), typeof(TutoNames));
		Add("/Fiber/A", typeof(LoadA), typeof(LoadSAAV));
		Add("/Fiber/V", typeof(LoadV), typeof(LoadCA));
		Add("/Fiber/CT", typeof(LoadCT));
		Add("/Fiber/cell", typeof(LoadAP));
		Add("/Fiber/A", typeof(LoadASH));
		Add("/Fiber/CT", typeof(LoadCTSH));
		Add("/Fiber/V", typeof(LoadVSH));
		Add("/Scr", typeof(Init), typeof(Timer), typeof(WWWUser), typeof(WWWTutoText), typeof(Startup), typeof(WWWLicenceData),
			typeof(WWWMOTD), typeof(WWWVersionData), typeof(WWWPathoData), typeof(WWWTextWindow), typeof(WWWABLData), typeof(WWWAPData),
			typeof(WWWEcgQuiz), typeof(WWWEcgTest), typeof(WWWEcgWindowLORRITRA), typeof(WWWEcgWindow), typeof(WWWImgWindow), typeof(WWWTutoVoice));
		Add("/EP/SimC", typeof(SimInit));
		Add("/Scr2", typeof(Pacing), typeof(Ablation), typeof(AccPath), typeof(ClampParams), typeof(DefaultParams), typeof(WWWEcgGui));
		Add("/Marker", typeof(Marker), typeof(MarkerIndex), typeof(ECGCalliper), typeof(Defibrillator), typeof(Label3D), typeof(APcol));
		Add("/ECG", typeof(LoadECGL), typeof(ECG), typeof(SetLLV), typeof(PlaceLeads));
		Add("/MainCamera/CamAt/Camera", typeof(CameraCtrl));
		Add("/Tuto", typeof(TutoGuiActions), typeof(TutoPageActions), typeof(TutoGuiPar), typeof(TutoGuiEdit), typeof(TutoGui), typeof(Tuto0));
		Add("/Tuto2", typeof(Tuto0nav), typeof(Tuto1nav), typeof(Tuto2nav), typeof(Tuto3nav), typeof(Tuto4nav), typeof(Tuto5nav),
			typeof(Tuto6nav), typeof(Tuto7nav), typeof(Tuto8nav), typeof(Tuto9nav), typeof(Tuto10nav), typeof(Tuto11nav),
			typeof(Tuto12nav), typeof(Tuto13nav), typeof(Tuto14nav), typeof(Tuto15nav), typeof(Tuto17nav), typeof(PsTuto16nav));
		Add("/Fiber/cell", typeof(AP));
		Add("/Fiber/CT", typeof(BBB));
		Add("/Fiber/V", typeof(ContractCell));
		Add("/EP/Sim", typeof(SimA), typeof(SimAV), typeof(SimCT), typeof(SimP), typeof(SimV));
		Add("/Anatomy", typeof(AnatInit));
		Add("/Anatomy/A_Coronary_Tree", typeof(ShowSurColCA), typeof(Ischemia));
		Add("/Anatomy/N_Cerebrum_left", typeof(ShowSurColCerebL));
		Add("/Anatomy/N_Cerebrum_right", typeof(ShowSurColCerebR));
		Add("/EPwire/HRA", typeof(ColEPwire_HRA));
		Add("/EPwire/HIS", typeof(ColEPwire_HIS));
		Add("/EPwire/CS", typeof(ColEPwire_CS));
		Add("/EPwire/RVA", typeof(ColEPwire_RVA));
		Add("/EPwire/ABL", typeof(ColEPwire_ABL));
		Add("/Pacemaker/PMWire1apex", typeof(ColPMwire1_apex));
		Add("/Pacemaker/PMWire1lat", typeof(ColPMwire1_lat));
		Add("/Pacemaker/PMWire1sept", typeof(ColPMwire1_sept));
		Add("/Pacemaker/PMWire2", typeof(ColPMwire2));
		Add("/Pacemaker/PMWire3lat", typeof(ColPMwire3lat));
		Add("/Pacemaker/PMWire3post", typeof(ColPMwire3post));
		Add("/EP/Sur/LA", typeof(ShowMapLA));
		Add("/EP/Sur/LAb", typeof(ShowMapLAb));
		Add("/EP/Sur/RA", typeof(ShowMapRA));
		Add("/EP/Sur/RAb", typeof(ShowMapRAb));
		Add("/EP/Sur/CS", typeof(ShowMapCS));
		Add("/EP/Sur/CSb", typeof(ShowMapCSb));
		Add("/EP/Sur/CT", typeof(ShowMapCT));
		Add("/EP/Sur/V", typeof(ShowMapV));
		Add("/EP/Sur/Vb", typeof(ShowMapVb));
		Add("/EP/Par/A", typeof(ShowFibreA));
		Add("/EP/Par/CT", typeof(ShowFibreCT));
		Add("/EP/Par/V", typeof(ShowFibreV));
		Add("/psScr", typeof(PsGlobal));
		Add("/psFiber/psA", typeof(PsLoadASH));
		Add("/psFiber/psV", typeof(PsLoadVSH));
		Add("/psEP/kcl/LAap", typeof(PsShowSurLA));
		Add("/psEP/kcl/RAap", typeof(PsShowSurRA));
		Add("/psEP/kcl/LVap", typeof(PsShowSurLV));
		Add("/psEP/kcl/RVap", typeof(PsShowSurRV));
		Add("/psEP", typeof(PsSimControl));
		// the web page calls resetScreen on this object (SendMessage)
		Add("/WebWindow", typeof(WebWindow));
		CathNav();
		Add("/EP", typeof(SimControl));

		// inspector values
		Global glo = Obj("/Scr").GetComponent<Global>();
		glo.calcHoodDataF = true;
		glo.cathNav = Obj("/CathNav");
		glo.cathNavCollider = Obj("/CathNavCollider");
		glo.cathNavHRA = Obj("/CathNav/HRA");
		glo.cathNavHIS = Obj("/CathNav/HIS");
		glo.cathNavCS = Obj("/CathNav/CS");
		glo.cathNavRVA = Obj("/CathNav/RVA");
		glo.cathNavABL = Obj("/CathNav/ABL");
		glo.cathNavGreen = Obj("/CathNav/HRAgreen");
		glo.cathNavYellow = Obj("/CathNav/HISyellow");
		glo.cathNavBlue = Obj("/CathNav/CSblue");
		glo.cathNavRed = Obj("/CathNav/RVAred");
		glo.cathNavBlack = Obj("/CathNav/ABLblack");
		// per case: a recorded 12-lead ECG in the image store (WWWEcgWindow), for the cases the ECG
		// test draws (WWWEcgTest.randomId): on the standard path (annotated, patient) and the VET path
		glo.ecgSim12A = new bool[glo.pathoN + 1];
		glo.ecgSchi12A = new bool[glo.pathoN + 1];
		glo.ecgVET12A = new bool[glo.pathoN + 1];
		foreach (int c in new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 16, 18, 20, 21, 22, 23, 24, 33, 36, 37, 38 })
			glo.ecgSim12A[c] = glo.ecgSchi12A[c] = true;
		foreach (int c in new[] { 0, 1, 2, 3, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 16, 18, 20, 23, 24, 33, 36, 37, 38, 40 })
			glo.ecgVET12A[c] = true;
		// the pathology menu's case per row (pathoMenuN rows), as the pages pair pathoId and
		// pathoSelectedId (TutoPageActions.LevelStart, TutoGui.MainMenu); row 22 (AFWPW) is not drawn
		glo.pathoMenuId = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 36, 37, 11, 12, 13, 14, 16, 18, 20, 21, 22, 41, 23, 38, 24, 31, 33, 39, 40 };
		// the MPP windows' tables, placeholders (mmHg/s, ms) as the code holds no values: the measure
		// window's dP/dt, index 0 without MPP and paQvectIdd + 1 per vector (Dist1, Prox4, Mid2 +
		// Prox4, Dist1 + Prox4, Prox4 + Mid2, Prox4 + Mid3, Mid3 / Mid2); the RV-LV timing window's
		// RV-LV time per LV electrode (Dist1, Mid2, Mid3, Prox4)
		glo.dPdtMPP = new int[] { 700, 820, 790, 900, 960, 880, 860, 840 };
		glo.rvlvMPP = new int[] { 95, 105, 115, 125 };
		Model(glo);

		foreach (MonoBehaviour b in scripts) Blanks(b);
	}

	static GameObject Obj(string path)
	{
		GameObject go;
		if (objs.TryGetValue(path, out go)) return go;
		int k = path.LastIndexOf('/');
		go = new GameObject(path.Substring(k + 1));
		if (k > 0) go.transform.parent = Obj(path.Substring(0, k)).transform;
		objs[path] = go;
		return go;
	}

	static GameObject Art(string path)
	{
		GameObject go = Obj(path);
		if (go.GetComponent<MeshFilter>() == null)
		{
			Mesh m = new Mesh();
			m.name = go.name;
			go.AddComponent<MeshFilter>().sharedMesh = m;
			go.AddComponent<MeshRenderer>();
		}
		return go;
	}

	static void Add(string path, params Type[] types)
	{
		GameObject go = Obj(path);
		foreach (Type t in types) scripts.Add((MonoBehaviour)go.AddComponent(t));
	}

	// Public fields as the inspector leaves them when nothing is assigned: "" for a string, an
	// empty array or list, and a blank placeholder, named after the field, for art
	static void Blanks(MonoBehaviour b)
	{
		foreach (FieldInfo f in b.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.GetValue(b) != null) continue;
			Type t = f.FieldType;
			object o;
			if (t == typeof(string)) o = "";
			else if (t.IsArray && t.GetArrayRank() == 1 && !t.GetElementType().IsArray) o = Array.CreateInstance(t.GetElementType(), 0);
			else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) o = Activator.CreateInstance(t);
			else if (t != typeof(Texture) && t != typeof(Texture2D) && t != typeof(Material) && t != typeof(GameObject) &&
				t != typeof(AudioClip) && t != typeof(GUISkin) && t != typeof(Mesh)) continue;
			else if (!blanks.TryGetValue(f, out o))
			{
				if (t == typeof(GameObject)) o = Art("/" + f.Name);
				else if (t == typeof(Texture) || t == typeof(Texture2D)) o = new Texture2D(1, 1, TextureFormat.ARGB32, false);
				else o = Activator.CreateInstance(t);
				((UnityEngine.Object)o).name = f.Name;
				blanks[f] = o;
			}
			f.SetValue(b, o);
		}
	}

	// ---- catheter navigation ------------------------------------------------------------------

	// The navigated catheters, each of cathSeg segments, and their electrodes (preTIPs) in the
	// counts CollisionTest reads: HIS 6, CS 10, ABL 4; HRA and RVA quadripolar
	static readonly string[] cath = { "HRA", "HIS", "CS", "RVA", "ABL" };
	static readonly int[] poles = { 4, 6, 10, 4, 4 };
	const int cathSeg = 11;

	// The navigated catheters and their targets (inactive until a tutorial page shows them): each
	// catheter is a base and a chain segment -> point -> segment ..., the last point its tip
	static void CathNav()
	{
		Obj("/CathNav").SetActive(false);
		Obj("/CathNavCollider").SetActive(false);
		Obj("/Prefabs").SetActive(false);

		GameObject top = Part("/Prefabs/top", "Untagged", false);
		Part("/Prefabs/top/tip", "Untagged", true);
		GameObject bot = Part("/Prefabs/bot", "Untagged", false);
		GameObject sphere = Part("/Prefabs/sphere", "Untagged", true);
		// the wall spheres as wide as the spacing of the wall's vertices, so that they close it
		sphere.transform.localScale = new Vector3(wallGrid, wallGrid, wallGrid);

		for (int k = 0; k < cath.Length; k++)
		{
			string n = cath[k], p = "/CathNav/" + n;
			GameObject c = Art(p);
			c.SetActive(false);
			Part(p + "/Base", n + "BASE", false);
			// the last segments are its electrodes (preTIPs, as many as CollisionTest reads), the
			// points between the segments bend it (RevisedRH flexes the last 10)
			for (int i = 1; i <= cathSeg; i++)
			{
				p += "/seg" + i;
				Part(p, i > cathSeg - poles[k] ? n + "preTIP" : "Untagged", false);
				p += "/rp" + i;
				Part(p, i == cathSeg ? n + "TIP" : n + "RP", true);
			}
			Add("/CathNav/" + n, typeof(CollisionTest), typeof(MovementHandler), typeof(BendHandler), typeof(RevisedRH), typeof(SetPosition));
			// its parts' wall contacts reach CollisionTest here
			c.AddComponent<Rigidbody>();
			c.GetComponent<CollisionTest>().Catheter = c;
			c.GetComponent<BendHandler>().Catheter = c;
			c.GetComponent<RevisedRH>().Catheter = c;
			c.GetComponent<SetPosition>().Catheter = c;
			MovementHandler mh = c.GetComponent<MovementHandler>();
			mh.Catheter = c;
			mh.topPrefab = top;
			mh.botPrefab = bot;
			mh.OriginalTip = Obj(p);
			// one degree per rotation/bend step (plainest values); the insertion step is set with
			// the catheter's place (Catheter)
			mh.rotationStep = 1f;
			c.GetComponent<BendHandler>().bStep = 1f;
		}
		foreach (string n in new[] { "HRAgreen", "HISyellow", "CSblue", "RVAred", "ABLblack" }) Art("/CathNav/" + n).SetActive(false);

		Add("/CathNavCollider", typeof(ColliderGenerator));
		ColliderGenerator cg = Obj("/CathNavCollider").GetComponent<ColliderGenerator>();
		cg.prefab = sphere;
		cg.colliderName = "HeartWall";
		foreach (string n in new[] { "H_RA", "H_LA", "H_RV", "H_LV", "V_CS" }) cg.anatomy.Add(Obj("/Anatomy/" + n));
	}

	static GameObject Part(string path, string tag, bool sphere)
	{
		GameObject go = Art(path);
		go.tag = tag;
		if (sphere) go.AddComponent<SphereCollider>();
		else go.AddComponent<CapsuleCollider>();
		// a catheter's parts are triggers, as in the navigation's default body contact
		if (path.StartsWith("/CathNav")) go.GetComponent<Collider>().isTrigger = true;
		return go;
	}

	// A catheter at its vessel entrance (and its mark there), out from the vein's opening on the
	// line through it to the catheter's site; its chain and its insertion step (step long) along
	// that line
	static void Catheter(string n, string mark, Vector3 opening, float outside, Vector3 to, float step)
	{
		Vector3 d = step * (to - opening).normalized, from = opening - (outside / step) * d;
		string p = "/CathNav/" + n;
		Obj(p).transform.position = from;
		Obj("/CathNav/" + mark).transform.position = from;
		for (int i = 1; i <= cathSeg; i++)
		{
			p += "/seg" + i;
			Obj(p).transform.localPosition = 0.5f * d;
			p += "/rp" + i;
			Obj(p).transform.localPosition = 0.5f * d;
		}
		Obj("/CathNav/" + n).GetComponent<MovementHandler>().extentionVector = d;
	}

	// ---- meshes and positions from the model files ----------------------------------------------

	static Vector3 At(string[] r)
	{
		return new Vector3(-F(r[0]), F(r[1]), F(r[2]));
	}

	static float F(string s)
	{
		return float.Parse(s, NumberStyles.Any, CultureInfo.InvariantCulture);
	}

	// Rows of a model file after its header line (at most the header's count when counted), or
	// null when the file is missing
	static List<string[]> Rows(string path, bool counted)
	{
		TextAsset t = Resources.Load(path) as TextAsset;
		if (t == null) return null;
		List<string[]> rows = new List<string[]>();
		string[] lines = t.text.Split('\n');
		int n = counted ? int.Parse(lines[0].Trim()) : lines.Length;
		for (int i = 1; i < lines.Length && rows.Count < n; i++)
		{
			string l = lines[i].Trim();
			if (l.Length > 0) rows.Add(l.Split(' '));
		}
		return rows;
	}

	static void SetMesh(string path, List<Vector3> v)
	{
		Mesh m = Art(path).GetComponent<MeshFilter>().sharedMesh;
		m.vertices = v.ToArray();
	}

	// Vertices at the cells of a tissue: the rows whose flag column is 1 (all when col < 0), every
	// k-th of them so that a surface has at most 120 vertices and the hood rebuild stays quick
	static List<Vector3> Cells(List<string[]> rows, int col, int col2)
	{
		List<Vector3> v = new List<Vector3>();
		foreach (string[] r in rows)
			if ((col < 0 || r[col] == "1") && (col2 < 0 || r[col2] == "1")) v.Add(At(r));
		int k = (v.Count + 119) / 120;
		List<Vector3> s = new List<Vector3>();
		for (int i = 0; i < v.Count; i += k) s.Add(v[i]);
		return s;
	}

	// Size in mm of the cubes that each keep one wall vertex (and of the wall spheres)
	const float wallGrid = 6f;

	// Vertices of a heart wall for ColliderGenerator's spheres: the first cell of its tissues (flag
	// columns cols) in each cube of wallGrid
	static List<Vector3> Wall(List<string[]> rows, params int[] cols)
	{
		List<Vector3> v = new List<Vector3>();
		HashSet<(int, int, int)> cubes = new HashSet<(int, int, int)>();
		foreach (string[] r in rows)
		{
			Vector3 p = At(r);
			if (Array.Exists(cols, c => r[c] == "1") && cubes.Add((Mathf.FloorToInt(p.x / wallGrid), Mathf.FloorToInt(p.y / wallGrid), Mathf.FloorToInt(p.z / wallGrid)))) v.Add(p);
		}
		return v;
	}

	// The positions of the cells that pass the test
	static List<Vector3> Where(List<string[]> rows, Func<string[], bool> take)
	{
		List<Vector3> v = new List<Vector3>();
		foreach (string[] r in rows) if (take(r)) v.Add(At(r));
		return v;
	}

	static Vector3 Centre(List<Vector3> p)
	{
		Vector3 c = Vector3.zero;
		foreach (Vector3 q in p) c += q;
		return c / p.Count;
	}

	// n markers /Marker/pviAbl/<m>/<m>1..n in a ring round direction c from the LA's centre la,
	// each at the LA cell (lac) furthest out in its direction
	static void PVI(List<Vector3> lac, Vector3 la, string m, int n, Vector3 c)
	{
		c = c.normalized;
		Vector3 e1 = Vector3.Cross(c, Vector3.up).normalized, e2 = Vector3.Cross(c, e1);
		for (int i = 0; i < n; i++)
		{
			float t = 2f * Mathf.PI * i / n;
			Vector3 d = c + 0.5f * (Mathf.Cos(t) * e1 + Mathf.Sin(t) * e2), best = la;
			foreach (Vector3 p in lac)
				if (Vector3.Dot(p - la, d) > Vector3.Dot(best - la, d)) best = p;
			Obj("/Marker/pviAbl/" + m + "/" + m + (i + 1)).transform.position = best;
		}
	}

	static void Model(Global glo)
	{
		int i, j;
		List<string[]> a = Rows("a/af_20", true);
		List<string[]> v = Rows("v/vf_20", true);
		List<string[]> ct = Rows("ct/ctf_6", true);
		if (a == null || v == null || ct == null) return;

		// atrial surfaces from the region flags (RA 6, LA 7, CS 13) and the cut-away flag B (18)
		SetMesh("/EP/Sur/LA", Cells(a, 7, -1));
		SetMesh("/EP/Sur/LAb", Cells(a, 7, 18));
		SetMesh("/EP/Sur/RA", Cells(a, 6, -1));
		SetMesh("/EP/Sur/RAb", Cells(a, 6, 18));
		SetMesh("/EP/Sur/CS", Cells(a, 13, -1));
		SetMesh("/EP/Sur/CSb", Cells(a, 13, 18));
		// ventricles: all cells, and the cut-away set (B 15)
		SetMesh("/EP/Sur/V", Cells(v, -1, -1));
		SetMesh("/EP/Sur/Vb", Cells(v, 15, -1));
		SetMesh("/CON/Vb", Cells(v, 15, -1));
		// heart walls for the catheter's contact, each of all its tissues: RA (RA, SA, CT, FP, SP,
		// IS), LA (LA, FO, SE), RV (RV, RPM, RP, septum), LV (LV, LPM, LP, septum), and the coronary
		// sinus (CS 13), where the CS catheter records
		SetMesh("/Anatomy/H_RA", Wall(a, 6, 8, 10, 11, 12, 15));
		SetMesh("/Anatomy/H_LA", Wall(a, 7, 14, 17));
		SetMesh("/Anatomy/H_RV", Wall(v, 8, 10, 11, 13));
		SetMesh("/Anatomy/H_LV", Wall(v, 9, 10, 12, 14));
		SetMesh("/Anatomy/V_CS", Wall(a, 13));
		// conduction system: the interior cells; the exterior cells are the vertices of Fiber/CT_ex,
		// here one at each interior cell
		SetMesh("/EP/Sur/CT", Cells(ct, -1, -1));
		List<Vector3> ex = new List<Vector3>();
		foreach (string[] r in ct) ex.Add(At(r));
		SetMesh("/Fiber/CT_ex", ex);

		ParticleSystem.MainModule pm = Obj("/EP/Par/A").GetComponent<ParticleSystem>().main;
		pm.maxParticles = a.Count;
		pm = Obj("/EP/Par/CT").GetComponent<ParticleSystem>().main;
		pm.maxParticles = ct.Count;
		pm = Obj("/EP/Par/V").GetComponent<ParticleSystem>().main;
		pm.maxParticles = v.Count;

		// centre and size of the ventricles, for the electrodes and the other art
		Vector3 o = Vector3.zero;
		foreach (string[] r in v) o += At(r);
		o = o / v.Count;
		float R = 0f;
		foreach (string[] r in v) R = Mathf.Max(R, (At(r) - o).magnitude);

		// ECG electrodes (and the dog set at the same places): limbs far out, chest leads on the
		// anterior wall from the right sternal border round to the left mid-axillary line; V5 and
		// V6 low, toward the apex of this upright heart, and as near it as V2: they face the LV
		// free wall (their tall R)
		string[] el = { "RA", "LA", "LH", "N", "V1", "V2", "V3", "V4", "V5", "V6" };
		float[] lx = { 2.5f, -2.5f, -1f, 1f, 0.3f, -0.3f, -0.7f, -1f, -1f, -1.4f };
		float[] ly = { 2f, 2f, -3f, -3f, 0.5f, 0.5f, 0.35f, 0.2f, -0.6f, -0.6f };
		float[] lz = { 0f, 0f, 0f, 0f, 1.5f, 1.5f, 1.4f, 1.2f, 0.75f, 0.1f };
		for (i = 0; i < el.Length; i++)
		{
			Vector3 p = o + R * new Vector3(lx[i], ly[i], lz[i]);
			Obj("/ECG/" + el[i]).transform.position = p;
			Obj("/Anatomy_VET/Dog/Dog_ECG/" + el[i] + "vet").transform.position = p;
		}
		foreach (string n in new[] { "/ECG/CNT", "/ECG/L1", "/ECG/L2", "/ECG/L3", "/Anatomy_VET/Dog/Dog_ECG/CNTsvet", "/Anatomy_VET/Dog/Dog_ECG/CNTpvet" })
			Obj(n).transform.position = o;

		// accessory-pathway ends: eight sites round the AV ring (between the atrial and the
		// ventricular centre), each atrial end a little above the ring and each ventricular end
		// below it; AccPath takes the nearest cells
		Vector3 oa = Vector3.zero;
		foreach (string[] r in a) oa += At(r);
		oa = oa / a.Count;
		Vector3 up = (oa - o).normalized;
		Vector3 left = new Vector3(-1f, 0f, 0f);
		left = (left - Vector3.Dot(left, up) * up).normalized;
		Vector3 ant = Vector3.Cross(up, left);
		if (Vector3.Dot(ant, Vector3.forward) < 0f) ant = -1f * ant;
		string[] site = { "LL", "LAL", "LP", "LPS", "RAS", "RA", "RL", "RP" };
		float[] sl = { 1f, 0.7f, 0.7f, 0.3f, -0.3f, -0.7f, -1f, -0.7f };
		float[] sa = { 0f, 0.7f, -0.7f, -1f, 1f, 0.7f, 0f, -0.7f };
		for (i = 0; i < site.Length; i++)
		{
			Vector3 p = 0.5f * (o + oa) + 0.4f * R * (sl[i] * left + sa[i] * ant);
			Obj("/Marker/ap" + site[i] + "a").transform.position = p + 0.2f * R * up;
			Obj("/Marker/ap" + site[i] + "v").transform.position = p - 0.2f * R * up;
		}

		// EGM catheter markers at their cells: high RA, His, along the CS, RV apex; caval veins
		// above and below the RA
		Vector3 hi = oa, lo = oa, apex = o;
		foreach (string[] r in a) if (r[6] == "1" && At(r).y > hi.y) hi = At(r);
		foreach (string[] r in a) if (r[6] == "1" && At(r).y < lo.y) lo = At(r);
		foreach (string[] r in v) if (r[8] == "1" && At(r).y < apex.y) apex = At(r);
		Obj("/Marker/hra").transform.position = hi;
		Vector3 svc = hi + 0.5f * R * Vector3.up;
		Obj("/Marker/svc").transform.position = svc;
		Obj("/Marker/ivc").transform.position = lo - 0.5f * R * Vector3.up;
		for (i = 0; i < 3 && i < ct.Count; i++) Obj("/Marker/his" + (i + 1)).transform.position = At(ct[i]);
		List<Vector3> cs = Cells(a, 13, -1);
		string[] csm = { "cs12", "cs34", "cs56", "cs78", "cs910" };
		for (i = 0; i < csm.Length && cs.Count > 0; i++) Obj("/Marker/" + csm[i]).transform.position = cs[i * (cs.Count - 1) / 4];
		Obj("/Marker/rva").transform.position = apex;
		// ablation catheter: tip at the His, its shaft down towards the IVC
		for (i = 0; i < 4; i++) Obj("/Marker/abl" + (i + 1)).transform.position = At(ct[0]) - 0.15f * i * R * Vector3.up;
		// conduction-system pacing lead: from the SVC down into the RA (csp1-8), on to the His
		// (csp9-10); its sites at the cells Global names, the LV septum beside the left bundle
		for (i = 0; i < 8; i++) Obj("/Marker/csp" + (i + 1)).transform.position = svc + (i / 7f) * (oa - svc);
		Obj("/Marker/csp9").transform.position = 0.5f * (oa + At(ct[0]));
		Obj("/Marker/csp10").transform.position = At(ct[0]);
		string[] csp = { "HB", "RBB", "LBB", "LAF", "LPF" };
		int[] cid = { glo.ctIdHIS, glo.ctIdRBB, glo.ctIdLBB, glo.ctIdLAF, glo.ctIdLPF };
		for (i = 0; i < csp.Length; i++)
		{
			Vector3 p = At(ct[Math.Min(cid[i], ct.Count - 1)]);
			Obj("/Marker/cspS" + csp[i]).transform.position = p;
			Obj("/Marker/cspNS" + csp[i]).transform.position = p;
		}
		Obj("/Marker/cspLVS").transform.position = At(ct[Math.Min(glo.ctIdLBB, ct.Count - 1)]) + 0.05f * R * left;
		// pulmonary vein isolation: a ring of LA cells round the left veins' ostia (posterior wall,
		// left side) and one round the right veins' (posterior wall, right side), each marker at the
		// LA cell furthest out from the LA's centre in its direction; AV node ablation at the AV node
		List<Vector3> lac = Where(a, r => r[7] == "1");
		Vector3 la = Centre(lac);
		PVI(lac, la, "pviL", 24, new Vector3(-0.6f, 0.3f, -0.75f));
		PVI(lac, la, "pviR", 30, new Vector3(0.45f, 0.3f, -0.85f));
		List<Vector3> av = Cells(a, 9, -1);
		Vector3 avn = At(a[glo.AVid]);
		av.Sort((p, q) => (p - avn).sqrMagnitude.CompareTo((q - avn).sqrMagnitude));
		for (i = 0; i < 4 && i < av.Count; i++) Obj("/Marker/avAbl/avAbl" + (i + 1)).transform.position = av[i];

		// the navigated catheters (model units: 3.125 a mm), each entering through its vein's
		// opening in the RA, on the line from there to its site: the SVC's opening (the centre of
		// the RA's upper rim) 25 mm out, the IVC's (29.6 mm below and 11.6 mm behind the SVC's)
		// 12 mm out; HRA from the
		// IVC to the high lateral RA, HIS from the SVC to the His bundle, CS from the SVC to the CS
		// ostium (and steered on into the sinus), RVA from the SVC to the RV apex, ABL from the IVC
		// to the cavotricuspid isthmus
		const float mm = 3.125f;
		Vector3 rim = Centre(Where(a, r => r[6] == "1" && At(r).y > hi.y - 2f * mm));
		Vector3 ist = Centre(Where(a, r => r[15] == "1"));
		Vector3 os = cs.Count > 0 ? cs[0] : rim;
		foreach (Vector3 c in cs) if ((c - rim).sqrMagnitude < (os - rim).sqrMagnitude) os = c;
		Vector3 ivc = rim + mm * new Vector3(0f, -29.6f, -11.6f);
		Catheter("HRA", "HRAgreen", ivc, 12f * mm, At(a[glo.paIdRA1]), 2f * mm);
		Catheter("HIS", "HISyellow", rim, 25f * mm, At(ct[glo.ctIdHIS]), 2f * mm);
		Catheter("CS", "CSblue", rim, 25f * mm, os, 2f * mm);
		Catheter("RVA", "RVAred", rim, 25f * mm, At(v[glo.paIdRVapex]), 2f * mm);
		Catheter("ABL", "ABLblack", ivc, 12f * mm, ist, 2f * mm);

		// S-L delay sites (Marker.setLVrefs snaps them onto /CON/Vb): the septal cell of the cut-away
		// set nearest the middle of those, and the lateral LV wall at the LV lead's four electrodes
		List<Vector3> sc = Where(v, r => r[10] == "1" && r[15] == "1");
		Vector3 sept = Centre(sc), ss = o;
		foreach (Vector3 p in sc) if ((p - sept).sqrMagnitude < (ss - sept).sqrMagnitude) ss = p;
		Obj("/Marker/slS").transform.position = ss;
		int[] lat = { glo.paIdLVLATdist1, glo.paIdLVLATmid2, glo.paIdLVLATmid3, glo.paIdLVLATprox4 };
		for (i = 0; i < lat.Length; i++) Obj("/Marker/slL" + (i + 1)).transform.position = At(v[lat[i]]);

		// torso: a grid on the chest wall, where dropped electrodes snap
		List<Vector3> torso = new List<Vector3>();
		for (i = -6; i <= 6; i++)
			for (j = -9; j <= 6; j++) torso.Add(o + R * new Vector3(0.5f * i, 0.5f * j, 1.5f));
		SetMesh("/Anatomy/S_Torso_Head", torso);
		SetMesh("/Anatomy_VET/Dog/Dog_Torso", torso);

		// stroke: a clot path of 20 points (3 vertices each) up to the brain, brain vertices round its end
		List<Vector3> path = new List<Vector3>();
		for (i = 0; i < 60; i++) path.Add(o + R * new Vector3(0f, 2f + 0.05f * (i / 3), 0f));
		SetMesh("/Marker/clot_path", path);
		List<Vector3> brainL = new List<Vector3>(), brainR = new List<Vector3>();
		for (i = -2; i <= 2; i++)
			for (j = -2; j <= 2; j++)
			{
				brainL.Add(path[59] + R * new Vector3(-0.25f * (i + 3), 0.25f * j, 0f));
				brainR.Add(path[59] + R * new Vector3(0.25f * (i + 3), 0.25f * j, 0f));
			}
		SetMesh("/Anatomy/N_Cerebrum_left", brainL);
		SetMesh("/Anatomy/N_Cerebrum_right", brainR);

		// conduction-system-pacing lead: 73 rings of 6 vertices along z
		List<Vector3> lead = new List<Vector3>();
		for (i = 0; i < 73; i++)
			for (j = 0; j < 6; j++)
				lead.Add(o + R * new Vector3(0.02f * Mathf.Cos(j * Mathf.PI / 3f), 0.02f * Mathf.Sin(j * Mathf.PI / 3f), 0.02f * i));
		SetMesh("/Pacemaker/cspLeadD", lead);
		SetMesh("/Pacemaker/cspLeadR", lead);

		// coronary tree: 3 vertices per tree point, each point at the mean of the ventricular cells
		// it supplies first (ca/bloodSupply), at least ca/caSPnt vertices
		List<string[]> pnt = Rows("ca/caTreePnt", true);
		List<string[]> sp = Rows("ca/caSPnt", true);
		List<string[]> bs = Rows("ca/bloodSupply", false);
		if (pnt != null && sp != null && bs != null)
		{
			Vector3[] sum = new Vector3[pnt.Count];
			int[] cnt = new int[pnt.Count];
			for (i = 0; i < bs.Count && i < v.Count; i++)
			{
				j = int.Parse(bs[i][0]);
				if (j >= 0 && j < pnt.Count) { sum[j] += At(v[i]); cnt[j]++; }
			}
			List<Vector3> tree = new List<Vector3>();
			for (i = 0; i < Mathf.Max(3 * pnt.Count, sp.Count); i++)
				tree.Add(i / 3 < pnt.Count && cnt[i / 3] > 0 ? sum[i / 3] / cnt[i / 3] : o);
			SetMesh("/Anatomy/A_Coronary_Tree", tree);
		}

		// process-scene shells: one vertex per row of their hood files, at the row's first cell
		Shell("/psEP/kcl/LAap", a, "psa/OBRINIACase1_LAhood", null);
		Shell("/psEP/kcl/RAap", a, "psa/OBRINIACase1_RAhood", null);
		Shell("/psEP/kcl/LVap", v, "psv/OBRINIACase1_LVhood", "psv/VH1_LV_hood");
		Shell("/psEP/kcl/RVap", v, "psv/OBRINIACase1_RVhood", "psv/VH1_RV_hood");
	}

	static void Shell(string path, List<string[]> cells, string hood, string hood2)
	{
		List<string[]> h = Rows(hood, true);
		List<string[]> h2 = hood2 == null ? null : Rows(hood2, true);
		if (h == null) return;
		if (h2 != null && h2.Count > h.Count) h = h2;
		List<Vector3> s = new List<Vector3>();
		foreach (string[] r in h)
		{
			int k = int.Parse(r[0]);
			s.Add(k >= 0 && k < cells.Count ? At(cells[k]) : Vector3.zero);
		}
		SetMesh(path, s);
	}
}
