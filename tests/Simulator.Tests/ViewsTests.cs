using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Simulator.Tests
{
	/// <summary>Maps, action potentials, anatomy and camera views.</summary>
	public class ViewsTests
	{
		static Global LoggedIn()
		{
			Sim.Start();
			Sim.LogIn();
			return Sim.Glo;
		}

		// a click on a control by its text or tooltip, then frames for the layout
		static void Click(string what)
		{
			Assert.StartsWith("clicked", Sim.Do("click " + what));
			Sim.Do("frames 3");
		}

		static void ClickAt(Vector2 p)
		{
			Sim.Do(FormattableString.Invariant($"click {p.x} {p.y}"));
			Sim.Do("frames 2");
		}

		static bool On(string path) => GameObject.Find(path).activeSelf;

		static int Lines(string line) => Sim.Do("screen").Split('\n').Count(l => l == "line " + line);

		static Color[] Colors(string path) => GameObject.Find(path).GetComponent<MeshFilter>().sharedMesh.colors;

		// each vertex carries the mean of its six hood cells' colours (cells not "on" count as clear)
		static void Painted(string path, int[][] hood, Color[] cell, bool[] on)
		{
			Color[] m = Colors(path);
			for (int v = 0; v < m.Length; v++)
			{
				Color c = Color.clear;
				foreach (int[] h in hood) if (on[h[v]]) c += cell[h[v]];
				c = c / 6f;
				Assert.True(Mathf.Abs(c.r - m[v].r) + Mathf.Abs(c.g - m[v].g) + Mathf.Abs(c.b - m[v].b) + Mathf.Abs(c.a - m[v].a) < 1e-3f, path + " " + v);
			}
		}

		static bool Shows(string text) => Sim.Do("screen").Contains("\"" + text + "\"");

		static string MaxMV => Mathf.RoundToInt(-90 + Sim.Glo.apCMax * 110) + "mV";

		// the AP map that the EP view opens: the surfaces carry the cells' live potential colours
		[Fact]
		public void ApMapColoursTheSurfacesWithTheLivePotentials()
		{
			Global glo = LoggedIn();
			LoadA lfA = Sim.Get<LoadA>("/Fiber/A");
			LoadASH sh = Sim.Get<LoadASH>("/Fiber/A");
			Click(glo.guiName[27]);
			Assert.True(glo.apMapF && glo.aVisF && glo.vVisF && glo.aF);
			Assert.True(On("/EP/Sur/LAb") && On("/EP/Sur/Vb"));
			Sim.Until(() => Colors("/EP/Sur/LAb").Any(c => c.a > 0), 300);
			// paused, the map holds the potentials of its last frame
			Click(glo.toolTipName[64]);
			Painted("/EP/Sur/LAb", new[] { sh.labP1, sh.labP2, sh.labP3, sh.labP4, sh.labP5, sh.labP6 }, lfA.cApCol, lfA.apF);
			Click(glo.toolTipName[141]);
			Sim.Until(() => Colors("/EP/Sur/Vb").Any(c => c.a > 0), 100);
			// the colour bar of the ECG menu shows the potential range
			Click("ecgIcon");
			Click(glo.toolTipName[57]);
			Assert.True(glo.colBarF && Shows(glo.guiName[269]) && Shows(MaxMV));
			// the map off: the surfaces are cleared and the colour bar goes
			Click(glo.toolTipName[152]);
			Assert.False(glo.apMapF || glo.colBarF);
			Assert.All(Colors("/EP/Sur/LAb").Concat(Colors("/EP/Sur/Vb")), c => Assert.Equal(0f, c.a));
			Assert.False(Shows(glo.guiName[269]));
			Assert.Equal(0, Player.ExceptionCount);
		}

		// the isochrone and voltage maps of the atria, recorded over one sinus cycle
		[Fact]
		public void IsochroneAndVoltageMapsColourTheAtriaAfterABeat()
		{
			Global glo = LoggedIn();
			LoadA lfA = Sim.Get<LoadA>("/Fiber/A");
			LoadASH sh = Sim.Get<LoadASH>("/Fiber/A");
			Click(glo.guiName[27]);
			Click("ecgIcon");
			Click(glo.toolTipName[153]);
			for (int i = 0; i < 16; i++) Click("plusIcon");
			Assert.Equal(glo.aIsoMapDurMax, glo.aIsoMapDur);
			Click(glo.toolTipName[155]);
			Assert.True(glo.aIsoMapStartF && glo.aVisF);
			Sim.Until(() => glo.aIsoMapEndF, 250);
			Sim.Do("frames 1");
			Assert.True(Shows(glo.guiName[504]) && Shows(glo.aIsoMapDur + "ms"));
			int[][] p = { sh.laP1, sh.laP2, sh.laP3, sh.laP4, sh.laP5, sh.laP6 };
			Painted("/EP/Sur/LA", p, lfA.cIsoCol, lfA.cIsoColF);
			Assert.True(Colors("/EP/Sur/LA").Distinct().Count() > 10);
			// the voltage map: the peak potential of each cell over the next cycle
			Click(glo.toolTipName[154]);
			for (int i = 0; i < 16; i++) Click("plusIcon");
			Click(glo.toolTipName[155]);
			Assert.True(glo.aVoltMapStartF && !glo.aIsoMapF);
			Sim.Until(() => glo.aVoltMapEndF, 250);
			Sim.Do("frames 1");
			Assert.True(Shows(MaxMV));
			Painted("/EP/Sur/LA", p, lfA.cVoltCol, lfA.cVoltColF);
			Assert.Equal(0, Player.ExceptionCount);
		}

		// the centre of the n-th control of the last repaint with this text or tooltip
		static Vector2 Centre(string text, int n = 0)
		{
			string line = Sim.Do("screen").Split('\n').Where(l => l.Contains("] \"" + text + "\"") || l.EndsWith("tip \"" + text + "\"")).ElementAt(n);
			float[] r = Sim.Rect(line);
			return new Vector2(r[0] + r[2] / 2, r[1] + r[3] / 2);
		}

		// the action-potential panel; its curve editor: a dragged knot, applied, becomes
		// the ventricular template that the simulated cells follow
		[Fact]
		public void DraggedApKnotChangesTheTemplateThatTheCellsFollow()
		{
			Global glo = LoggedIn();
			LoadAP lAP = Sim.Get<LoadAP>("/Fiber/cell");
			LoadV lfV = Sim.Get<LoadV>("/Fiber/V");
			Click("closeIcon");
			Click("ecgIcon");
			Click(glo.toolTipName[56]);
			Assert.True(glo.APf && glo.Kf);
			string screen = Sim.Do("screen");
			foreach (string l in new[] { "AP", "AP0", "Rect", "Thresh" }) Assert.Contains("line \"" + l + "\"", screen);
			// the K row: plus moves the level one step and its dot one place
			Vector2 dot = Centre("dotIcon_g");
			Click("plusIcon");
			Assert.Equal(glo.Kdef + glo.Kstep, glo.K, 3);
			Assert.Equal(dot.x + 0.5f * glo.bs, Centre("dotIcon_g").x, 1);
			Click("kIcon");
			Assert.Equal(glo.Kdef, glo.K, 3);
			// knot e (sample 128, the plateau) dragged down by two buttons, then applied
			float[] before = (float[])lAP.apV.Clone();
			Vector2 e = Centre("•", 3);
			Sim.Do(FormattableString.Invariant($"drag {e.x} {e.y} {e.x} {e.y + 2 * glo.bs}"));
			Assert.True(glo.modifiedAPCurve);
			Click(glo.guiName[222]);
			Assert.False(glo.modifiedAPCurve);
			Assert.True(lAP.apV[128] < before[128] - 0.1f);
			// the ventricular cells take their potentials from the new template
			var fresh = lAP.apV.Where(v => before.All(b => Mathf.Abs(b - v) > 1e-4f)).ToList();
			Sim.Until(() => lfV.cAP.Where((a, c) => lfV.aF[c]).Any(a => fresh.Any(v => Mathf.Abs(a - 1f - v) < 1e-5f)), 400);
			// the tissue button steps to the atrial curve, whose knots sit on the atrial template
			Click("V");
			Assert.Equal("A", glo.APCurveIdStr);
			Assert.Equal(Screen.height - glo.apBaseY - glo.apSizeY * lAP.apA[128], Centre("•", 3).y, 1);
			Assert.Equal(0, Player.ExceptionCount);
		}

		static ParticleSystem.Particle[] Particles(string path)
		{
			ParticleSystem ps = Sim.Get<ParticleSystem>(path);
			var p = new ParticleSystem.Particle[ps.main.maxParticles];
			return p.Take(ps.GetParticles(p)).ToArray();
		}

		// the fibres view: one particle per atrial and ventricular cell, in its cell's live colour
		[Fact]
		public void FibresShowEachCellInItsPotentialColour()
		{
			Global glo = LoggedIn();
			LoadA lfA = Sim.Get<LoadA>("/Fiber/A");
			LoadV lfV = Sim.Get<LoadV>("/Fiber/V");
			Click("closeIcon");
			Click("ecgIcon");
			Click(glo.toolTipName[59]);
			Assert.True(On("/EP/Par/A") && On("/EP/Par/V"));
			Sim.Until(() => Particles("/EP/Par/V").Any(p => p.startColor.a > 0), 400);
			// each particle at its cell, turned along its fibre, in its cell's colour (clear at rest)
			void Check(ParticleSystem.Particle[] par, bool[] apF, Color[] col, Vector3[] pos, Vector3[] dir)
			{
				Assert.Equal(apF.Length, par.Length);
				for (int c = 0; c < par.Length; c++)
				{
					Assert.Equal(apF[c] ? (Color32)col[c] : (Color32)Color.clear, par[c].startColor);
					Assert.True(par[c].position.Equals(pos[c]) && Mathf.Abs(Mathf.Cos(par[c].rotation3D.y * Mathf.Deg2Rad) - dir[c].y) < 1e-4f);
				}
			}
			Check(Particles("/EP/Par/V"), lfV.apF, lfV.cApCol, lfV.cPos, lfV.cDir);
			Check(Particles("/EP/Par/A"), lfA.apF, lfA.cApCol, lfA.cPos, lfA.cDir);
			Assert.Equal(0, Player.ExceptionCount);
		}

		static bool Shown(string name) => GameObject.Find("/Anatomy/" + name).GetComponent<Renderer>().enabled;

		// each anatomy button shows or hides its objects; a second click puts them back
		[Fact]
		public void AnatomyButtonsShowAndHideTheirParts()
		{
			Global glo = LoggedIn();
			Click("closeIcon");
			Click(glo.toolTipName[1]);
			// tooltip of the button -> the parts it switches
			var parts = new (int, string[])[] {
				(11, new[] { "H_LA", "H_RA", "CT_SA" }), (14, new[] { "H_LV", "H_RV" }), (17, new[] { "CT_CT" }),
				(18, new[] { "A_Coronary", "V_Coronary" }), (19, new[] { "H_Aortic_Valve", "A_Aortic_Arch", "A_Pulmonary_Trunk" }),
				(20, new[] { "S_Torso_Head" }), (21, new[] { "B_Rib", "B_Hip" }), (22, new[] { "N_Phrenic_Left", "M_Diaphragm" }),
				(23, new[] { "R_Lung_Left", "R_Lung_Right" }) };
			foreach (var (tip, names) in parts)
			{
				bool[] was = names.Select(Shown).ToArray();
				Click(glo.toolTipName[tip]);
				Assert.Equal(was.Select(w => !w), names.Select(Shown));
				Click(glo.toolTipName[tip]);
				Assert.Equal(was, names.Select(Shown));
			}
			// the cross-sections swap the whole chambers for the cut ones, on the anatomy and on the EP surfaces
			Click(glo.toolTipName[12]);
			Assert.True(Shown("H_LAb") && Shown("H_RAb") && !Shown("H_LA") && !Shown("H_RA"));
			Assert.True(On("/EP/Sur/LAb") && !On("/EP/Sur/LA"));
			Click(glo.toolTipName[15]);
			Assert.True(Shown("H_Vb") && !Shown("H_LV") && !Shown("H_RV"));
			Assert.True(On("/EP/Sur/Vb") && !On("/EP/Sur/V"));
			// the vis mode steps from transparent to white, coloured and back
			foreach (string m in new[] { "atriumWM", "atriumM", "atriumXM" })
			{
				Click(glo.toolTipName[13]);
				Assert.Equal(m, GameObject.Find("/Anatomy/H_LAb").GetComponent<Renderer>().material.name);
			}
			Assert.Equal(0, Player.ExceptionCount);
		}

		static Vector3 Fwd => Sim.Glo.At - Sim.Glo.Eye;

		static float Azim(Vector3 f) => (float)(Math.Atan2(f.x, f.z) * 180 / Math.PI);

		static float Elev(Vector3 f) => (float)Math.Round(Math.Asin(f.y / f.magnitude) * 180 / Math.PI);

		// a preset of the camera pad, then the frames of its smooth move
		static Vector3 View(int tip)
		{
			Global glo = Sim.Glo;
			Click(glo.toolTipName[tip]);
			Sim.Until(() => !glo.smoothCamF && !glo.smoothCamGo, 150);
			Assert.Equal(glo.Eye, Sim.Get<Camera>("/MainCamera/CamAt/Camera").transform.position);
			return Fwd;
		}

		static float Turn(Vector3 from, Vector3 to) => (float)Math.Round(((Azim(to) - Azim(from)) % 360 + 540) % 360 - 180);

		// the camera pad moves the camera to each preset; zoom and auto-rotation move it on
		[Fact]
		public void CameraPadMovesTheCameraToThePresets()
		{
			Global glo = LoggedIn();
			Click("closeIcon");
			Click(glo.toolTipName[1]);
			Vector3 ap = View(24);
			if (!glo.camAPf) ap = View(24);
			Assert.Equal(180f, Mathf.Abs(Turn(ap, View(24))), 0);
			Assert.True(glo.camPAf);
			float lao = Turn(ap, View(28)), rao = Turn(ap, View(27));
			Assert.True(Mathf.Abs(lao) == 40f && Mathf.Abs(rao) == 60f && lao * rao < 0);
			float cra = Elev(View(25)) - Elev(ap), cau = Elev(View(26)) - Elev(ap);
			Assert.True(Mathf.Abs(cra) == 45f && cau == -cra);
			// the first diagonal: RAO and cranial together
			Vector3 diag = View(29);
			Assert.True(Turn(ap, diag) == rao && Elev(diag) - Elev(ap) == cra);
			// zoom in: the camera steps forward along its view; zoom out steps back
			Vector3 eye = glo.Eye;
			Click(glo.toolTipName[31]);
			Assert.True(Vector3.Dot(glo.Eye - eye, diag) > 0 && (diag - Fwd).magnitude < 1e-2f);
			eye = glo.Eye;
			Click(glo.toolTipName[30]);
			Assert.True(Vector3.Dot(glo.Eye - eye, diag) < 0);
			// auto camera (settings): a swing about the vertical; two more clicks (spin, off) stop it
			Click(glo.toolTipName[0]);
			Click(glo.toolTipName[9]);
			Assert.True(glo.autoCamF);
			Sim.Do("frames 50");
			Assert.NotEqual(0f, Turn(diag, Fwd));
			Click(glo.toolTipName[9]);
			Click(glo.toolTipName[9]);
			Vector3 f = Fwd;
			Sim.Do("frames 5");
			Assert.True((f - Fwd).magnitude < 1e-2f);
			Assert.Equal(0, Player.ExceptionCount);
		}

		static System.Collections.Generic.List<Vector2> Line(string field) => ((Vectrosity.VectorLine)typeof(MarkerIndex)
			.GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(Sim.Get<MarkerIndex>("/Marker"))).points2;

		// a tutorial page's index curve: the pointer over the text box draws a curve from the box
		// to a circle round the cell it names
		[Fact]
		public void TutorialTextBoxPointsAtItsTargetWithAnIndexCurve()
		{
			Global glo = LoggedIn();
			Click(glo.toolTipName[146]);
			Click(glo.guiName[18]);
			Click("Anatomy and ECG basics");
			ClickAt(Centre("Anatomy", 1));
			Sim.Do("frames 8");
			Assert.True(glo.tutoLevelId == 1 && glo.tutoPageId == 0);
			Assert.Equal(0, Lines("\"\" 100 points"));
			ClickAt(Centre("textbox"));
			Assert.Equal(1, Lines("\"\" 100 points"));
			Assert.Equal(1, Lines("\"Line\" 40 points"));
			// from the middle of the text box's left side to the circle round the His bundle
			Vector3 his = Sim.Get<Camera>("/MainCamera/CamAt/Camera").WorldToScreenPoint(Sim.Get<LoadCT>("/Fiber/CT").cPos[glo.ctIdHIS]);
			Assert.Equal(new Vector2(his.x, his.y), glo.iTar1);
			var curve = Line("indexCurvePage1");
			Assert.Equal(glo.tutoTextRect.x + glo.iRe1.x, curve[0].x, 2);
			Assert.Equal(glo.resY - glo.tutoTextRect.y - glo.iRe1.y - glo.iRe1.height / 2, curve[0].y, 2);
			Assert.Equal(4 * glo.bs, (curve[curve.Count - 1] - glo.iTar1).magnitude, 1);
			Assert.All(Line("circleCurvePage1"), p => Assert.Equal(4 * glo.bs, (p - glo.iTar1).magnitude, 1));
			Assert.Equal(0, Player.ExceptionCount);
		}
	}
}
