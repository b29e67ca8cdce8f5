using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Simulator.Tests
{
	/// <summary>Pacing: the screens driven with the console's commands, behind Sim.LogIn.</summary>
	public class PacingTests
	{
		static Global glo => Sim.Glo;
		static Pacing pac => Sim.Get<Pacing>("/Scr2");
		static LoadA lfA => Sim.Get<LoadA>("/Fiber/A");
		static LoadCT lfCT => Sim.Get<LoadCT>("/Fiber/CT");
		static LoadV lfV => Sim.Get<LoadV>("/Fiber/V");
		static Camera Cam => GameObject.Find("/MainCamera/CamAt/Camera").GetComponent<Camera>();

		static void Run(int n) => Player.Frames(n);

		// logged in, the text window closed, past the layout's clock reset
		static void Started()
		{
			Sim.Start();
			Sim.LogIn();
			Click("Close", () => !glo.tutoTextF);
			Run(60);
		}

		// the console's click (text, tooltip or "x y"), up to max times until done
		static void Click(string what, Func<bool> done, int max = 1)
		{
			for (int i = 0; i < max && !done(); i++) { Sim.Do("screen"); Sim.Do("click " + what); }
			Assert.True(done(), "clicked " + what);
		}

		// the point of the control on the screen whose text passes the test, dx from its centre
		static string Spot(Func<string, bool> text, float dx = 0)
		{
			string l = Sim.Do("screen").Split('\n').First(x => x.Contains('"') && text(x.Split('"')[1]));
			float[] r = Sim.Rect(l);
			return FormattableString.Invariant($"{r[0] + r[2] / 2 + dx} {r[1] + r[3] / 2}");
		}

		// the - or + (dir) of a knob row of the wire's box, beside its value
		static void Knob(string unit, int dir, Func<bool> done, int max) =>
			Click(Spot(t => t.EndsWith(unit) && t.Length > unit.Length && char.IsDigit(t[t.Length - unit.Length - 1]), dir < 0 ? -42.75f : 38f), done, max);

		// times at which a lead's output rises, over n frames
		static List<int> Onsets(int lead, int n, Action each = null)
		{
			List<int> t = new List<int>();
			for (int i = 0; i < n; i++)
			{
				float last = glo.paV[lead];
				Run(1);
				if (glo.paV[lead] > 0 && last <= 0) t.Add(glo.T);
				each?.Invoke();
			}
			return t;
		}

		// a candidate cell where a dropped tip lands in the tissue wanted (0 A, 1 CT, 2 V; orCT: or
		// CT) by Pacing.nearestCellPA: per tissue the cell of least pixel distance squared plus
		// depth, then the tissue whose cell is nearest on the screen, within 70 px
		static Vector3 Target(int tissue, IEnumerable<int> cells, bool orCT = false)
		{
			Vector3[][] pos = { lfA.cPos, lfCT.cPos, lfV.cPos };
			Func<int, int, bool> ok = (t, i) => t == 1 || (t == 0 ? lfA.on[i] && !lfA.abe[i] && (lfA.B[i] || !glo.crossFA) : lfV.on[i] && !lfV.abe[i] && (lfV.B[i] || !glo.crossFV));
			Vector3[][] scr = pos.Select((ps, t) => Enumerable.Range(0, ps.Length).Where(i => ok(t, i)).Select(i => Cam.WorldToScreenPoint(ps[i])).ToArray()).ToArray();
			Func<Vector3, Vector2, float> d2 = (c, p) => ((Vector2)c - p).sqrMagnitude;
			foreach (int at in cells.Where(i => ok(tissue, i)).Take(60))
			{
				Vector2 p = Cam.WorldToScreenPoint(pos[tissue][at]);
				float[] gd = scr.Select(c => d2(c.MinBy(x => d2(x, p) + x.z), p)).ToArray();
				int w = Array.IndexOf(gd, gd.Min());
				if (gd.Count(d => d == gd[w]) == 1 && gd[w] < 5000 && (w == tissue || w == 1 && orCT)) return pos[tissue][at];
			}
			throw new Exception("no cell to drop on");
		}

		static Vector3 Apex(bool rv, bool orCT) => Target(2, Enumerable.Range(0, lfV.nC).Where(i => rv ? lfV.RV[i] : lfV.LV[i]).OrderBy(i => lfV.cD[i]), orCT);

		// the console's drag of a lead's tip to a point; the lead then sits on the cell there
		static int DragTip(int lead, Vector3 to)
		{
			Transform tip = Sim.Get<Marker>("/Marker").paM[lead].transform;
			Vector3 a = Cam.WorldToScreenPoint(tip.position), b = Cam.WorldToScreenPoint(to);
			Sim.Do(FormattableString.Invariant($"drag {a.x} {Screen.height - a.y} {b.x} {Screen.height - b.y}"));
			Vector3 c = Cam.WorldToScreenPoint(tip.position);
			Assert.True(glo.paId[lead] > -1 && new Vector2(c.x - b.x, c.y - b.y).magnitude < 10f, "lead " + lead + " at " + c);
			return glo.paId[lead];
		}

		// the Pacing row, the temporary wire box (g353), the entry site, the wire; once it is in,
		// its tip dragged onto the RV apex and the pacing On
		static int TemporaryWireOnApex(string entry)
		{
			Started();
			Click("Pacing", () => glo.guiPACp);
			Click("Pacemaker", () => glo.paPESu);
			Sim.Do("click " + entry);
			Assert.True(entry == "Jugular" ? glo.paceWireJugF && !glo.paceWireFemF : glo.paceWireFemF);
			Click("Pacing wire", () => glo.paceWire1F);
			Sim.Until(() => glo.paceWirePlace1F, 400);
			int cc = DragTip(6, Apex(true, true));
			Assert.False(glo.paFA[6]);
			Click(Spot(t => t == glo.guiName[86]), () => glo.paFFtpw);
			return cc;
		}

		// a capture of stimulus s: within a tick, back-dated by APDfixA
		static bool Caught(int t, int s) => t >= s - glo.APDfixA && t <= s + 5 - glo.APDfixA;

		// the time of the last beat of a cell before stimulus s: a capture counts from its stimulus,
		// a beat sensed from its activation
		static int Last(List<int> beats, List<int> on, int s) =>
			beats.Where(t => t < s - 5 - glo.APDfixA).Select(t => on.Any(x => Caught(t, x)) ? t + glo.APDfixA : t).Max();

		// Main menu, Tutorials, the EPG guide (level 60), its Dual chamber page and both wires in
		static void DualWiresIn()
		{
			Started();
			Click("Main menu", () => glo.mainMenuF);
			Click("Tutorials", () => glo.tutoTmenuF);
			Click("Temporary pacing guide (EPG)", () => glo.tutoLevelId == 60);
			Click("Main menu", () => glo.mainMenuF);
			Click("Dual chamber", () => glo.epgDualF);
			Click("Pacing wire 1", () => glo.paceWire1F);
			Click("Pacing wire 2", () => glo.paceWire2F);
			Sim.Until(() => glo.paceWirePlace1F && glo.paceWirePlace2F, 600);
		}

		static Vector3 HighRA() => Target(0, Enumerable.Range(0, lfA.nC).Where(i => lfA.RA[i]).OrderByDescending(i => lfA.cPos[i].y));

		// the dual generator's keys: Down to Mode Selection (8), ENTER opens it on the active mode,
		// Up/Down to mode m, ENTER sets it
		static void DualMode(int m)
		{
			Click("bdownIcon", () => glo.epgDualLowerMenuId == 8, 12);
			Click("enterIcon", () => glo.epgDualModeF, 5);
			Click(glo.epgDualLowerMenuId > m ? "bupIcon" : "bdownIcon", () => glo.epgDualLowerMenuId == m, 12);
			Click("enterIcon", () => glo.epgDualModeId == m && !glo.epgDualModeF, 5);
		}

		// over n frames: the A (lead 7) and V (lead 6) stimuli, and the A and V senses (in dual
		// mode only a sense stamps paSDst)
		static List<int>[] DualEvents(int n)
		{
			List<int>[] e = { new List<int>(), new List<int>(), new List<int>(), new List<int>() };
			for (int i = 0; i < n; i++)
			{
				float a = glo.paV[7], v = glo.paV[6];
				Run(1);
				if (glo.paV[7] > 0 && a <= 0) e[0].Add(glo.T);
				if (glo.paV[6] > 0 && v <= 0) e[1].Add(glo.T);
				for (int k = 0; k < 2; k++)
					if (glo.paSDst[7 - k] > -1 && !e[2 + k].Contains(glo.paSDst[7 - k])) e[2 + k].Add(glo.paSDst[7 - k]);
			}
			return e;
		}

		[Fact]
		public void TemporaryWireCapturesAtTheSetRateAboveThresholdOnly()
		{
			int cc = TemporaryWireOnApex("Femoral");
			var (aF, aT) = glo.paFV[6] ? (lfV.aF, lfV.aT) : (lfCT.aF, lfCT.aT);
			List<int> caught = new List<int>();
			bool spike = false;
			List<int> on = Onsets(6, 300, () => { spike |= glo.paSpikeVpF; if (aF[cc] && !caught.Contains(aT[cc])) caught.Add(aT[cc]); });
			// 100 ppm: a stimulus 600 ms after the last stimulus or the last beat sensed (a sinus beat
			// after the paced one's refractory period); each to a resting cell captures it; the ECG spike
			Assert.True(on.Count >= 2 && on.Skip(1).All(s => s - Last(caught, on, s) is >= 600 and <= 610), "stimuli " + string.Join(",", on) + " beats " + string.Join(",", caught));
			Assert.True(on.Count(s => caught.Any(t => Caught(t, s))) >= 2, "captures " + string.Join(",", caught));
			Assert.True(spike);
			// the lowest output (0.1 V steps down from 6 V) does not reach the threshold
			Knob("V", -1, () => Sim.Get<Init>("/Scr").convertNtoV(glo.paVV[6], false) < 0.15f, 70);
			caught.Clear();
			on = Onsets(6, 300, () => { if (aF[cc] && !caught.Contains(aT[cc])) caught.Add(aT[cc]); });
			Assert.NotEmpty(on);
			Assert.DoesNotContain(caught, t => on.Any(s => Caught(t, s)));
			Assert.Equal(0, Player.ExceptionCount);
		}

		[Fact]
		public void TemporaryWireSensesIntrinsicBeatsAndIsInhibited()
		{
			TemporaryWireOnApex("Jugular");
			// VVI at 40 ppm under a sinus rate of 70: every beat is sensed, no stimulus comes
			Knob("ppm", -1, () => glo.paRate[6] == 40, 20);
			Run(5);
			List<int> sensed = new List<int>();
			List<int> on = Onsets(6, 500, () => { if (glo.paSst[6] > -1 && !sensed.Contains(glo.paSst[6])) sensed.Add(glo.paSst[6]); });
			Assert.True(on.Count == 0 && sensed.Count >= 2, "stimuli " + string.Join(",", on) + " senses " + string.Join(",", sensed));
			// the Sense knob above the beats' peak (cAP - 1): unsensed, they no longer inhibit it
			Knob("mV", 1, () => glo.paSV[6] > 0.975f, 200);
			Assert.NotEmpty(Onsets(6, 400));
			// the MODE key: VVI to VOO, asynchronous, the S1 train of the set rate
			Click("MODE " + glo.paModeStr, () => glo.paModeStr == "VOO" && glo.paDPF[6]);
			Assert.NotEmpty(Onsets(6, 350));
			Assert.Equal(0, Player.ExceptionCount);
		}

		[Fact]
		public void DualGeneratorPacesBothChambersAndEachModeTheChambersItNames()
		{
			DualWiresIn();
			DragTip(6, Apex(true, false));
			DragTip(7, HighRA());
			Assert.True(glo.paFV[6] && glo.paFA[7]);
			Click("powerIcon", () => glo.paFFepg);
			// each mode at the set 80 ppm, above the sinus rate
			string[] modes = { "DDD", "DDI", "DOO", "AAI", "AOO", "VVI", "VOO", "OOO" };
			foreach (string n in modes)
			{
				DualMode(Array.IndexOf(modes, n));
				bool aSensed = false, vSensed = false;
				List<int> v = new List<int>();
				List<int> a = Onsets(7, 300, () => { aSensed |= glo.paSst[7] > -1; vSensed |= glo.paSst[6] > -1; if (glo.paV[6] > 0) v.Add(glo.T); });
				Assert.Equal(n, glo.paModeStr);
				Assert.True(a.Count > 0 == (n[0] == 'D' || n[0] == 'A') && v.Count > 0 == (n[0] == 'D' || n[0] == 'V'), n + " paced A " + a.Count + " V " + v.Count);
				Assert.True(aSensed == (n[1] == 'D' || n[1] == 'A') && (!vSensed || n[1] != 'A' && n[1] != 'O'), n + " sensed A " + aSensed + " V " + vSensed);
			}
			// the DOO key: both chambers asynchronous, at the maximum outputs
			Click("dooIcon", () => glo.paDOOF);
			Assert.Equal("DOO", glo.paModeStr);
			Assert.True(glo.paVV[6] > glo.paVV[7] && glo.paVV[7] > Sim.Get<Init>("/Scr").convertVtoN(glo.paVDef, false));
			// locked, the power key does nothing
			Click("lockIcon", () => glo.paLockF);
			Sim.Do("click powerIcon");
			Sim.Do("click powerIcon");
			Assert.False(glo.paOffMsgF);
			// opened again it starts in DDD, whose sensed AV delay is 30 ms under the paced one
			pac.setupTemporaryDualPacing();
			Assert.True(glo.paModeStr == "DDD" && glo.epgDualSAV == glo.epgDualPAV - 30);
			Assert.Equal(0, Player.ExceptionCount);
		}

		[Fact]
		public void StimulationBoxGivesAnS1TrainThenS2AndS3AtTheirCouplingIntervals()
		{
			Started();
			// EP: the EGM window's RVA row, its D (default cells) and P (pace from it: the box)
			Click(Spot(t => t == glo.guiName[27]), () => glo.guiEPp);
			string rva = Sim.Do("screen").Split('\n').First(l => l.EndsWith("\"RVA\""));
			float ry = Sim.Rect(rva)[1] + 9.5f;
			Click(FormattableString.Invariant($"594.5 {ry}"), () => glo.EPwRVAdef);
			Click(FormattableString.Invariant($"613.5 {ry}"), () => glo.paPEScBox && glo.epWirePid == 10);
			// S1 x 3 at 600, S2 at 400, S3 at 300 (the box's defaults), then Start
			Click("S1", () => glo.paS1[8]);
			Click("S2", () => glo.paS2[8]);
			Click("S3", () => glo.paS3[8]);
			string nob = Sim.Do("screen").Split('\n').First(l => l.Contains("\"minusIcon\" tip \"Number of beats\""));
			for (int i = 0; i < 8 && glo.paNOBs1[8] > 3; i++) Sim.ClickAt(nob);
			Click("Start/Stop", () => glo.paGO[8]);
			List<int> on = Onsets(8, 450);
			int[] d = on.Zip(on.Skip(1), (x, y) => y - x).ToArray();
			Assert.True(d.Length == 4 && d[0] >= 595 && d[0] <= 600 && d.Skip(1).SequenceEqual(new[] { 600, 400, 300 }) && !glo.paGO[8], "stimuli " + string.Join(",", on));
			Assert.Equal(0, Player.ExceptionCount);
		}

		[Fact]
		public void DroppedTipStartsActivationAtItsCell()
		{
			Started();
			glo.saF = false;                                      // no sinus beats in the way
			Run(200);
			Click("editIcon", () => glo.editPathoF);
			Click("Re-entry", () => glo.paEF && glo.paPESe);
			Run(2);
			int cc = DragTip(5, Apex(false, false));
			Assert.True(glo.paFV[5]);
			int t0 = glo.T;
			Click(glo.guiName[98], () => glo.paGO[5]);            // the PES editor's go
			Run(6);
			float far = Enumerable.Range(0, lfV.nC).Max(i => (lfV.cPos[i] - lfV.cPos[cc]).magnitude);
			int[] now = Enumerable.Range(0, lfV.nC).Where(i => lfV.aF[i] && lfV.aT[i] >= t0 - glo.APDfixA).ToArray();
			Assert.True(lfV.aF[cc] && now.Length > 1);
			Assert.All(now, i => Assert.True(lfV.aT[i] >= lfV.aT[cc] && (lfV.cPos[i] - lfV.cPos[cc]).magnitude < far / 2));
			Assert.Equal(0, Player.ExceptionCount);
		}

		// Main menu, Tutorials, Pacing, MPP (level 58), its text closed (else the arrows page it),
		// then Pacing On in its window
		static void MppPacing()
		{
			Started();
			Click("Main menu", () => glo.mainMenuF);
			Click("Tutorials", () => glo.tutoTmenuF);
			Sim.ClickWith("\"Pacing\"");
			Click("MPP", () => glo.tutoLevelId == 58);
			Click("Close", () => !glo.tutoTextF);
			Click("Pacing On", () => glo.paFFmpp);
		}

		// the label of the last repaint that begins with the text given
		static string Label(string start) => Sim.Do("screen").Split('\n').Select(l => l.Split('"')).Where(p => p.Length > 1 && p[1].StartsWith(start)).Select(p => p[1]).FirstOrDefault();

		[Fact]
		public void MppMeasureWindowShowsTheSeptalToLateralDelay()
		{
			MppPacing();
			Click("Measure", () => glo.slF);
			// the scene's S-L sites: the septum and four lateral LV cells, each its own reference
			Assert.Equal(5, new[] { glo.slRefCS, glo.slRefCL1, glo.slRefCL2, glo.slRefCL3, glo.slRefCL4 }.Distinct().Count());
			// the delay in ms (under 40 ms the window shows "none")
			Sim.Until(() => Label(glo.guiName[183] + " = ")?.EndsWith(" ms") == true, 400);
			Assert.Equal(0, Player.ExceptionCount);
		}

		[Fact]
		public void MppRvLvWindowShowsTheTimeOfEachLvElectrode()
		{
			MppPacing();
			Click(glo.guiName[212], () => glo.mppRVLVF);
			Run(5);
			string s = Sim.Do("screen");
			for (int k = 0; k < 4; k++) Assert.Contains("\"" + glo.rvlvMPP[k] + " ms\"", s);
			Assert.Equal(0, Player.ExceptionCount);
		}

		[Fact]
		public void MppMeasureWindowShowsTheDpDtOfTheVector()
		{
			MppPacing();
			Click("Measure", () => glo.lvefF);
			// the ECG panel's contraction key: dP/dt shows with the LVEF of the contracting heart
			Click("ecgIcon", () => glo.guiECGp);
			Click("conIcon", () => glo.conF);
			string dpdt = glo.guiName[193] + " = ";
			Sim.Until(() => Label(dpdt)?.EndsWith(" mmHg/s") == true, 600);
			string a = Label(dpdt);
			// the Measure window, over the MPP window, dragged aside by a point under its title;
			// then another vector from the Vector window: Prox4 - RV coil
			string[] lines = Sim.Do("screen").Split('\n');
			float[] w = Sim.Rect(lines.Take(Array.FindIndex(lines, l => l.Contains("\"" + a + "\""))).Last(l => l.StartsWith("Window")));
			Sim.Do(FormattableString.Invariant($"drag {w[0] + w[2] / 2} {w[1] + 5} {w[0] + 1.5f * w[2] + 20} {w[1] + 5}"));
			Click(glo.guiName[209], () => glo.mppVectorF);
			Click(glo.guiName[109] + " - " + glo.guiName[122], () => glo.paQvectIdd == 1);
			Run(2);
			string b = Label(dpdt);
			Assert.True(a != b && a != dpdt + "0 mmHg/s" && b != dpdt + "0 mmHg/s", a + " / " + b);
			Assert.Equal(0, Player.ExceptionCount);
		}

		[Fact]
		public void MppVectorWindowChoosesItsLastVector()
		{
			// the Vector window's last row, Mid3 - RV coil / Mid2 - RV coil: the two LV leads sit on
			// Mid3 and Mid2 and pace
			MppPacing();
			Click(glo.guiName[209], () => glo.mppVectorF);
			string coil = " - " + glo.guiName[122];
			Click(glo.guiName[110] + coil + " / " + glo.guiName[111] + coil, () => glo.paQvectIdd == 6);
			Assert.True(glo.paQvectId == 5 && glo.elVF && glo.paId[3] == glo.paIdLVLATmid3 && glo.paId[4] == glo.paIdLVLATmid2);
			HashSet<int> paced = new HashSet<int>();
			Onsets(3, 400, () => { for (int l = 3; l <= 4; l++) if (glo.paV[l] > 0) paced.Add(l); });
			Assert.Equal(2, paced.Count);
			Assert.Equal(0, Player.ExceptionCount);
		}

		[Fact]
		public void MppSyncAvWindowsToggleSetsTheAvDelayFromThePrInterval()
		{
			// the Sync AV window: its AV delay row's + key, at the row's right end, then its toggle, its
			// last row
			MppPacing();
			Click(glo.guiName[247], () => glo.mppSyncAVF);
			int pd = glo.paPD[1];
			Sim.ClickAt(Sim.Do("screen").Split('\n').Last(l => l.StartsWith("Button") && l.Contains("\"plusIcon\"")));
			Assert.Equal(pd + 5, glo.paPD[1]);
			Sim.ClickAt(Sim.Do("screen").Split('\n').Last(l => l.StartsWith("Toggle") && l.Contains("\"" + glo.guiName[250] + "\"")));
			Assert.True(glo.syncAVf && glo.mppSyncAVF);
			Assert.Equal(Math.Max(glo.PRinterval + glo.syncAVdelta, glo.syncAVdelayMin), glo.paPD[1]);
			Assert.Equal(0, Player.ExceptionCount);
		}

		[Fact]
		public void MultipointPacingSlDelayLvefAndAnEctopicFocus()
		{
			// MPP; its window: Delay (each LV lead's button, then the up arrow: 5 ms a press), the
			// delay window closed, Measure
			MppPacing();
			Click("Delay", () => glo.mppDelayF);
			Click("Prox4 - RV coil", () => glo.LV1DF);
			for (int i = 0; i < 4; i++) Sim.Do("key UpArrow");
			Click("Mid2 - RV coil", () => glo.LV2DF);
			for (int i = 0; i < 8; i++) Sim.Do("key UpArrow");
			Assert.True(glo.paceDelay1 == 20 && glo.paceDelay2 == 40, "delays " + glo.paceDelay1 + " " + glo.paceDelay2);
			// the same by the mouse: the first delay's + key, on the window's last row
			Click(Spot(t => t == "plusIcon"), () => glo.paceDelay1 == 25);
			Click("264.5 81.5", () => !glo.mppDelayF);                // its close key
			Click("Measure", () => glo.slF && glo.lvefF);
			// the ECG panel's contraction key: the LVEF is measured on the contracting heart
			Click("ecgIcon", () => glo.guiECGp);
			Click("conIcon", () => glo.conF);
			Dictionary<int, int> first = new Dictionary<int, int>();
			int sl = 0;
			Onsets(1, 400, () => { sl = Math.Max(sl, glo.slDelay); for (int l = 1; l <= 4; l++) if (glo.paV[l] > 0 && !first.ContainsKey(l)) first[l] = glo.T; });
			// the two LV cathodes (3, 4) paceDelay1 apart, then the RV lead (2) paceDelay2 later
			Assert.True(first.ContainsKey(3) && first.ContainsKey(4) && first.ContainsKey(2), "leads " + string.Join(",", first));
			Assert.True(first[4] - first[3] == glo.paceDelay1 && first[2] - first[4] == glo.paceDelay2 && glo.paQvectLabel.Contains(" + "));
			Assert.True(sl > 0, "S-L delay");
			Assert.InRange(glo.lvef, 10f, 90f);
			// an ectopic focus of a case (lead 0, embedded) fires every 700 ms; a beat conducted to
			// it resets its timer
			Sim.Get<Init>("/Scr").resetPAall(false);
			glo.paId[0] = glo.paIdRVsept;
			glo.paFV[0] = glo.paF[0] = glo.paEmbeded[0] = glo.paDPF[0] = glo.paINF[0] = glo.paS1[0] = true;
			glo.paCIs1[0] = 700;
			pac.actionPAF();
			pac.calcTotalPace(0, true);
			glo.paGO[0] = true;
			List<int> on = Onsets(0, 300);
			Assert.True(on.Zip(on.Skip(1), (x, y) => y - x).Any(d => d >= 695 && d <= 700), "focus " + string.Join(",", on));
			Assert.Equal(0, Player.ExceptionCount);
		}

		[Fact]
		public void DualGeneratorIsInhibitedByASenseInItsChamberAndTracksTheAtriumInDDD()
		{
			DualWiresIn();
			DragTip(6, Apex(true, false));
			DragTip(7, HighRA());
			Click("powerIcon", () => glo.paFFepg);
			// DDD at 80 ppm, above the sinus rate of 70: the atrium paced every 750 ms, the ventricle
			// one AV delay after each atrial stimulus (or sense) and at no other time
			Run(100);
			List<int>[] e = DualEvents(400);
			Assert.True(e[0].Count >= 2 && e[0].Zip(e[0].Skip(1), (x, y) => y - x).All(d => d >= 750 && d <= 755), "A " + string.Join(",", e[0]));
			Assert.True(e[1].Count >= 2 && e[1].All(v => e[0].Any(a => v - a - glo.paPD[7] is >= 0 and <= 10) || e[2].Any(a => v - a - glo.paSD[7] is >= 0 and <= 10)), "V " + string.Join(",", e[1]));
			// the rate key down to its floor, 30 ppm, and once more: the rate stays at 30
			for (int i = 0; i < 25 && glo.paRateBASE > glo.paRateMin; i++) { Sim.Do("screen"); Sim.Do("click decIcon"); Run(50); }
			Sim.Do("click decIcon");
			Run(50);
			Assert.True(glo.paRateBASE == 30 && glo.paRate[7] == 30, "rate " + glo.paRateBASE);
			// at 30 ppm, under the sinus rate: AAI and VVI sense each beat in their chamber and pace
			// none; DDD paces no atrium and the ventricle one sensed AV delay after each atrial sense
			foreach (int m in new[] { 3, 5, 0 })
			{
				DualMode(m);
				Run(100);
				e = DualEvents(400);
				Assert.True(m == 5 || e[0].Count == 0 && e[2].Count >= 2, glo.paModeStr + " A " + string.Join(",", e[0]) + " sensed " + string.Join(",", e[2]));
				Assert.True(m != 5 || e[1].Count == 0 && e[3].Count >= 2, glo.paModeStr + " V " + string.Join(",", e[1]) + " sensed " + string.Join(",", e[3]));
				Assert.True(m != 0 || e[1].Count >= 2 && e[1].All(v => e[2].Any(a => v - a - glo.paSD[7] is >= 0 and <= 10)), "DDD V " + string.Join(",", e[1]) + " A sensed " + string.Join(",", e[2]));
			}
			// the Pause key, at the unit's foot: no stimulus in either chamber while it lasts
			Click("pauseIcon", () => glo.paPauseF && !glo.paFFepg);
			e = DualEvents(400);
			Assert.True(e[0].Count == 0 && e[1].Count == 0, "paused A " + string.Join(",", e[0]) + " V " + string.Join(",", e[1]));
			// the unit's screen reads PAUSE, and a second press resumes pacing
			Assert.Contains("PAUSE", Sim.Do("screen"));
			Click("pauseIcon_on", () => !glo.paPauseF && glo.paFFepg);
			e = DualEvents(400);
			Assert.True(e[1].Count >= 2, "resumed V " + string.Join(",", e[1]));
			Assert.Equal(0, Player.ExceptionCount);
		}

		[Fact]
		public void TemporaryWireSensesASinusBeatThatFollowsAPaceAndPacesOnlyRestingTissue()
		{
			int cc = TemporaryWireOnApex("Jugular");
			var (aF, aT) = glo.paFV[6] ? (lfV.aF, lfV.aT) : (lfCT.aF, lfCT.aT);
			// VVI at 80 ppm, faster than the sinus rate of 70: the sinus beats that reach the cell
			// past a paced beat's refractory period are sensed and restart the 750 ms
			Knob("ppm", -1, () => glo.paRate[6] == 80, 10);
			Run(5);
			List<int> beats = new List<int>();
			List<int> on = Onsets(6, 800, () => { if (aF[cc] && !beats.Contains(aT[cc])) beats.Add(aT[cc]); });
			Assert.Contains(beats, t => t > on[0] && !on.Any(s => Caught(t, s)));
			Assert.True(on.Count >= 2 && on.All(s => beats.Any(t => Caught(t, s))), "stimuli " + string.Join(",", on) + " beats " + string.Join(",", beats));
			Assert.True(on.Skip(1).All(s => s - Last(beats, on, s) is >= 750 and <= 770), "stimuli " + string.Join(",", on) + " beats " + string.Join(",", beats));
			// the rate's - key past its floor: it stays at 30 ppm
			Knob("ppm", -1, () => glo.paRate[6] == 30, 12);
			Sim.Do("click " + Spot(t => t == "30ppm", -42.75f));
			Assert.Equal(30, glo.paRate[6]);
			Assert.Equal(0, Player.ExceptionCount);
		}

		[Fact]
		public void DualGeneratorWiresStartApartAndEachTipIsDraggedOnItsOwn()
		{
			DualWiresIn();
			Transform t6 = Sim.Get<Marker>("/Marker").paM[6].transform, t7 = Sim.Get<Marker>("/Marker").paM[7].transform;
			// wire 2 (lead 7) starts on its atrial cell, wire 1 (lead 6) on the ventricular one,
			// their tips beyond each other's pick radius (22 px)
			Assert.True(glo.paFA[7] && !glo.paFV[7] && glo.paFV[6] && !glo.paFA[6]);
			Assert.True(((Vector2)Cam.WorldToScreenPoint(t7.position) - (Vector2)Cam.WorldToScreenPoint(t6.position)).sqrMagnitude > 500);
			// a drag of one tip leaves the other on its cell
			int a = glo.paId[7];
			Vector3 p7 = t7.position;
			DragTip(6, Apex(true, false));
			Assert.True(glo.paId[7] == a && t7.position.Equals(p7));
			int v = glo.paId[6];
			Vector3 p6 = t6.position;
			DragTip(7, HighRA());
			Assert.True(glo.paId[6] == v && t6.position.Equals(p6) && glo.paFA[7] && glo.paCapF[7]);
			// tip 2 dropped off the heart is not captured and keeps its cell
			a = glo.paId[7];
			Vector3 s7 = Cam.WorldToScreenPoint(t7.position);
			Sim.Do(FormattableString.Invariant($"drag {s7.x} {Screen.height - s7.y} 640 790"));
			Assert.True(!glo.paCapF[7] && glo.paId[7] == a);
			Assert.Equal(0, Player.ExceptionCount);
		}

		[Fact]
		public void LevelStartKeepsTheActionPotentialTemplate()
		{
			Started();
			LoadAP lAP = Sim.Get<LoadAP>("/Fiber/cell");
			float[] v0 = (float[])lAP.apV.Clone();
			// level 2 opened from the menu: the template stays, and a beat reaches every ventricular cell
			Click("Main menu", () => glo.mainMenuF);
			Click("Tutorials", () => glo.tutoTmenuF);
			Sim.ClickWith("\"Anatomy and ECG basics\"");
			Click("Activation and ECG", () => glo.tutoLevelId == 2);
			Run(5);
			Assert.Equal(v0, lAP.apV);
			AllVentricleFires();
			// the ECG panel's AP key: its K key pressed past the floor holds K at Kmin, each press
			// applying the drawn curve; the panel closed again
			Click("Close", () => !glo.tutoTextF);
			Click("ecgIcon", () => glo.guiECGp);
			Click(glo.toolTipName[56], () => glo.APf && glo.Kf);
			for (int i = 0; i < 6; i++) { Sim.Do("screen"); Sim.Do("click minusIcon"); }
			Assert.Equal(glo.Kmin, glo.K);
			Click(glo.toolTipName[56], () => !glo.APf);
			Click(glo.toolTipName[36], () => !glo.guiECGp);
			// level 3: its case's template stands, no curve applied over it; level 60 (the EPG
			// guide) conducts through the ventricles
			Assert.NotEqual(v0, lAP.apV);
			Click("Main menu", () => glo.mainMenuF);
			Click("Tutorials", () => glo.tutoTmenuF);
			Sim.ClickWith("\"Anatomy and ECG basics\"");
			Click("ECG leads", () => glo.tutoLevelId == 3);
			Run(5);
			Assert.Equal(v0, lAP.apV);
			AllVentricleFires();
			Click("Main menu", () => glo.mainMenuF);
			Click("Tutorials", () => glo.tutoTmenuF);
			Click("Temporary pacing guide (EPG)", () => glo.tutoLevelId == 60);
			AllVentricleFires();
			Assert.Equal(0, Player.ExceptionCount);
		}

		static void AllVentricleFires()
		{
			HashSet<int> fired = new HashSet<int>();
			for (int i = 0; i < 250; i++) { Run(1); fired.UnionWith(Enumerable.Range(0, lfV.nC).Where(c => lfV.aF[c])); }
			Assert.Equal(lfV.nC, fired.Count);
		}

		[Fact]
		public void ReentryButtonPacesFromTheChosenCellAtTheS1Interval()
		{
			Started();
			// edition 1 on the desktop: the editor, its Re-entry button, the tip dropped on the LV
			Click("editIcon", () => glo.editPathoF);
			Click("Re-entry", () => glo.paEF && glo.paPESe);
			Run(2);
			int cc = DragTip(5, Apex(false, false));
			Assert.True(glo.paFV[5]);
			// the PES editor's go: the S1 train at its 600 ms; the chosen cell captured
			Click(glo.guiName[98], () => glo.paGO[5]);
			List<int> beats = new List<int>();
			List<int> on = Onsets(5, 300, () => { if (lfV.aF[cc] && !beats.Contains(lfV.aT[cc])) beats.Add(lfV.aT[cc]); });
			Assert.True(on.Count >= 2 && on.Zip(on.Skip(1), (x, y) => y - x).All(d => d >= 595 && d <= 600), "stimuli " + string.Join(",", on));
			Assert.Contains(beats, t => on.Any(s => Caught(t, s)));
			// the S1 interval edited to 60 ms, below its floor, is held at 250 ms; go again: 250 ms
			Sim.ClickAt(Sim.Do("screen").Split('\n').First(x => x.Contains("TextField") && x.EndsWith("\"600\"")));
			Sim.Do("key Backspace");
			Run(2);
			Assert.Equal(250, glo.paCIs1[5]);
			Click(glo.guiName[98], () => glo.paGO[5]);
			on = Onsets(5, 160);
			Assert.True(on.Count >= 3 && on.Zip(on.Skip(1), (x, y) => y - x).All(d => d >= 245 && d <= 250), "stimuli " + string.Join(",", on));
			Assert.Equal(0, Player.ExceptionCount);
		}
	}
}
