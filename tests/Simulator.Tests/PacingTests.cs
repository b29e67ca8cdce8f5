using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Simulator.Tests
{
	/// <summary>
	/// Pacing: temporary wire, external generator, programmed stimulation, direct, multipoint and
	/// embedded pacing, the S-L delay and LVEF. Each test begins behind the licence check
	/// (Sim.LogIn), drives the screens with the console's commands where the job is a user's, and
	/// makes the controls' calls where it checks a rule.
	/// </summary>
	public class PacingTests
	{
		static Global glo => Sim.Glo;
		static Pacing pac => Sim.Get<Pacing>("/Scr2");
		static LoadV lfV => Sim.Get<LoadV>("/Fiber/V");

		static void Run(int n) => Player.Frames(n);

		// logged in, the EP view on, the heart beating, the tutorial text window closed
		static void Started()
		{
			Sim.Start();
			Sim.LogIn();
			Press("Close", () => !glo.tutoTextF);
			Run(60);                                          // past the layout's clock reset
		}

		// The console's click. The first click after the pointer moves can miss (the hover changes
		// what the screen draws between the press and the release), so a user clicks again.
		static void Press(string what, System.Func<bool> done)
		{
			for (int i = 0; i < 3 && !done(); i++) { Sim.Do("screen"); Sim.Do("click " + what); }
			Assert.True(done(), "clicked " + what);
		}

		// times at which a lead's output rises, over n frames
		static List<int> Onsets(int lead, int n, System.Action each = null)
		{
			List<int> t = new List<int>();
			float last = glo.paV[lead];
			for (int i = 0; i < n; i++)
			{
				Run(1);
				if (glo.paV[lead] > 0 && last <= 0) t.Add(glo.T);
				last = glo.paV[lead];
				each?.Invoke();
			}
			return t;
		}

		static Camera Cam => GameObject.Find("/MainCamera/CamAt/Camera").GetComponent<Camera>();

		static LoadA lfA => Sim.Get<LoadA>("/Fiber/A");

		// where a tip dropped at a screen point lands (Pacing.nearestCellPA): in each tissue the
		// cell with the least squared pixel distance plus depth, then the tissue whose cell is
		// nearest on the screen, within 70 px; 0 atria, 1 conduction system, 2 ventricles
		static (int tissue, int id) Lands(Vector2 p)
		{
			Vector3[][] pos = { lfA.cPos, Sim.Get<LoadCT>("/Fiber/CT").cPos, lfV.cPos };
			System.Func<int, int, bool> ok = (t, i) => t == 1 || (t == 0 ? lfA.on[i] && !lfA.abe[i] && (lfA.B[i] || !glo.crossFA) : lfV.on[i] && !lfV.abe[i] && (lfV.B[i] || !glo.crossFV));
			var best = Enumerable.Range(0, 3).Select(t => Enumerable.Range(0, pos[t].Length).Where(i => ok(t, i)).Select(i =>
			{
				Vector3 c = Cam.WorldToScreenPoint(pos[t][i]);
				float d = ((Vector2)c - p).sqrMagnitude;
				return (t, i, d, d + c.z);
			}).OrderBy(x => x.Item4).First()).OrderBy(x => x.d).ToArray();
			return best[0].d < best[1].d && best[0].d < 5000 ? (best[0].t, best[0].i) : (-1, -1);
		}

		// a cell of a tissue (of the lowest cD first) on which a dropped tip lands
		static Vector3 Target(int tissue, IEnumerable<int> cells)
		{
			Vector3[] pos = tissue == 0 ? lfA.cPos : lfV.cPos;
			return pos[cells.First(i => Lands(Cam.WorldToScreenPoint(pos[i])) == (tissue, i))];
		}

		static Vector3 Apex(bool rv) => Target(2, Enumerable.Range(0, lfV.nC).Where(i => rv ? lfV.RV[i] : lfV.LV[i]).OrderBy(i => lfV.cD[i]));

		// the console's drag from a lead's tip to a point, in GUI coordinates; the lead then sits
		// on a cell under the drop point
		static int DragTip(int lead, Vector3 to)
		{
			Vector3 a = Cam.WorldToScreenPoint(Sim.Get<Marker>("/Marker").paM[lead].transform.position);
			Vector3 b = Cam.WorldToScreenPoint(to);
			Sim.Do($"drag {a.x} {Screen.height - a.y} {b.x} {Screen.height - b.y}");
			int cc = glo.paId[lead];
			Assert.True(cc > -1, "lead " + lead + " not placed");
			Vector3 c = Cam.WorldToScreenPoint(Sim.Get<Marker>("/Marker").paM[lead].transform.position);
			Assert.True(new Vector2(c.x - b.x, c.y - b.y).magnitude < 10f, "dropped " + c + " at " + b);
			return cc;
		}

		// the centre of the nth control on the screen whose text passes the test
		static Vector2 Spot(System.Func<string, bool> text, int nth = 0)
		{
			string l = Sim.Do("screen").Split('\n').Where(x => x.Contains('"') && text(x.Split('"')[1])).ElementAt(nth);
			float[] r = l.Substring(l.IndexOf('[') + 1, l.IndexOf(']') - l.IndexOf('[') - 1).Split(' ').Select(float.Parse).ToArray();
			return new Vector2(r[0] + r[2] / 2, r[1] + r[3] / 2);
		}

		static void ClickUntil(Vector2 p, System.Func<bool> done, int max = 3)
		{
			for (int i = 0; i < max && !done(); i++) Sim.Do($"click {p.x} {p.y}");
			Assert.True(done(), "clicked " + p);
		}

		// a knob row of the wire's box: its - (dir -1) or + (dir 1) beside the value label
		static void Knob(string unit, int dir, System.Func<bool> done, int max = 3)
		{
			Vector2 v = Spot(t => t.Length > unit.Length && t.EndsWith(unit) && char.IsDigit(t[t.Length - unit.Length - 1]));
			ClickUntil(new Vector2(dir < 0 ? v.x - 42.75f : v.x + 38f, v.y), done, max);
		}

		// logged in, the Pacing row, the temporary wire box (g353), the entry site, the wire
		// button; once it is in, the tip dragged onto the RV apex and pacing switched on
		static int TemporaryWireOnApex(string entry)
		{
			Started();
			Press("Pacing", () => glo.guiPACp);
			Press("Pacemaker", () => glo.paPESu);
			Run(2);
			Sim.Do("click " + entry);                        // twice: the first may miss, a second is the same
			Sim.Do("click " + entry);
			Assert.True(entry == "Jugular" ? glo.paceWireJugF && !glo.paceWireFemF : glo.paceWireFemF);
			Press("Pacing wire", () => glo.paceWire1F);
			Sim.Until(() => glo.paceWirePlace1F, 400);
			int cc = DragTip(6, Apex(true));
			Assert.True(glo.paFV[6]);
			ClickUntil(Spot(t => t == glo.guiName[86], 1), () => glo.paFFtpw);
			return cc;
		}

		// a capture of stimulus s: within a tick, back-dated by APDfixA
		static bool Caught(int t, int s) => t >= s - glo.APDfixA && t <= s + 5 - glo.APDfixA;

		// level 58's reset (actionResetMPP), the delays of the delay window, pacing on (PAPaceMPP)
		static void Multipoint()
		{
			Sim.Get<TutoGuiActions>("/Tuto").actionResetMPP(false);
			Run(5);
			glo.paceDelay1 = 20;
			glo.paceDelay2 = 40;
			glo.paFFmpp = true;
			pac.actionQVect(glo.paFFmpp, false);
		}

		[Fact]
		public void TemporaryWireCapturesAtTheSetRateAboveThresholdOnly()
		{
			int cc = TemporaryWireOnApex("Femoral");
			Assert.Equal(100, glo.paRate[6]);
			List<int> caught = new List<int>();
			bool spike = false;
			List<int> on = Onsets(6, 300, () => { spike |= glo.paSpikeVpF; if (lfV.aF[cc] && !caught.Contains(lfV.aT[cc])) caught.Add(lfV.aT[cc]); });
			Assert.True(on.Count >= 2, "stimuli " + string.Join(",", on));
			Assert.All(on.Zip(on.Skip(1), (x, y) => y - x), d => Assert.InRange(d, 600, 610));
			// a stimulus to a resting cell captures it (within a tick, back-dated by APDfixA), and
			// the ECG spike shows
			Assert.True(on.Count(s => caught.Any(t => Caught(t, s))) >= 2, "captures " + string.Join(",", caught));
			Assert.True(spike);
			// the lowest output (0.1 V steps down from 6 V) does not reach the threshold
			Knob("V", -1, () => Sim.Get<Init>("/Scr").convertNtoV(glo.paVV[6], false) < 0.15f, 70);
			caught.Clear();
			on = Onsets(6, 300, () => { if (lfV.aF[cc] && !caught.Contains(lfV.aT[cc])) caught.Add(lfV.aT[cc]); });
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
			// the Sense knob up: the beats go unsensed (the only stamps are its own
			// stimuli), so it paces again one cycle after the last stamp
			Knob("mV", 1, () => glo.paSV[6] > 0.975f, 200);     // above the beats' peak, cAP - 1
			int t0 = glo.T;
			sensed.Clear();
			on = Onsets(6, 400, () => { if (glo.paSst[6] > t0 && !sensed.Contains(glo.paSst[6])) sensed.Add(glo.paSst[6]); });
			Assert.NotEmpty(on);
			Assert.All(sensed, t => Assert.Contains(on, s => t >= s && t <= s + 5));
			Assert.Equal(0, Player.ExceptionCount);
		}

		[Fact]
		public void DualGeneratorPacesBothChambersAndEachModeTheChambersItNames()
		{
			Started();
			Press("Main menu", () => glo.mainMenuF);
			Press("Tutorials", () => glo.tutoTmenuF);
			Press("Temporary pacing guide (EPG)", () => glo.tutoLevelId == 60);
			Press("Main menu", () => glo.mainMenuF);
			Press("Dual chamber", () => glo.epgDualF);
			Press("Pacing wire 1", () => glo.paceWire1F);
			Press("Pacing wire 2", () => glo.paceWire2F);
			Sim.Until(() => glo.paceWirePlace1F && glo.paceWirePlace2F, 600);
			DragTip(6, Apex(true));
			DragTip(7, Target(0, Enumerable.Range(0, lfA.nC).Where(i => lfA.RA[i])));
			Assert.True(glo.paFV[6]);
			Assert.True(glo.paFA[7]);
			Press("powerIcon", () => glo.paFFepg);
			// DDD at 80 ppm over a sinus rate of 70: the atrium paced, the ventricle one AV delay later
			List<int> v = new List<int>();
			List<int> a = Onsets(7, 200, () => { if (glo.paV[6] > 0 && !v.Contains(glo.T)) v.Add(glo.T); });
			Assert.True(a.Count > 0 && v.Count > 0 && v[0] - a[0] >= glo.paPD[7], "A " + string.Join(",", a) + " V " + string.Join(",", v));
			// the Mode Selection menu's call, at 50 ppm (the rate knob's call), under the sinus rate
			TutoGuiPar gp = Sim.Get<TutoGuiPar>("/Tuto");
			typeof(TutoGuiPar).GetMethod("setPaDualRate", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(gp, new object[] { 7, 6, 50f });
			string[] names = { "DDD", "DDI", "DOO", "AAI", "AOO", "VVI", "VOO", "OOO" };
			for (int m = 0; m < names.Length; m++)
			{
				glo.epgDualModeId = m;
				gp.setPaDualMode(7, 6, m, true, true);
				bool aSensed = false, vSensed = false;
				v.Clear();
				a = Onsets(7, 200, () => { aSensed |= glo.paSst[7] > -1; vSensed |= glo.paSst[6] > -1; if (glo.paV[6] > 0) v.Add(glo.T); });
				string n = names[m];
				Assert.Equal(n, glo.paModeStr);
				Assert.True(a.Count > 0 == (n[0] == 'D' || n[0] == 'A'), n + " A paced " + a.Count);
				Assert.True(v.Count > 0 == (n[0] == 'D' || n[0] == 'V'), n + " V paced " + v.Count);
				Assert.True(aSensed == (n[1] == 'D' || n[1] == 'A'), n + " A sensed " + aSensed);
				Assert.True(vSensed ? n[1] == 'D' || n[1] == 'V' : n != "VVI" && n != "DDI", n + " V sensed " + vSensed);
			}
			// the DOO key: both chambers asynchronous at the maximum outputs
			Press("dooIcon", () => glo.paDOOF);
			Assert.Equal("DOO", glo.paModeStr);
			Assert.True(glo.paVV[6] > glo.paVV[7] && glo.paVV[7] > Sim.Get<Init>("/Scr").convertVtoN(glo.paVDef, false));
			// locked, the power key does nothing
			Press("lockIcon", () => glo.paLockF);
			Sim.Do("click powerIcon");
			Sim.Do("click powerIcon");
			Assert.False(glo.paOffMsgF);
			// opening the dual generator again starts in DDD, whose sensed AV delay is 30 ms under the paced one
			pac.setupTemporaryDualPacing();
			Assert.Equal("DDD", glo.paModeStr);
			Assert.Equal(glo.epgDualPAV - 30, glo.epgDualSAV);
			Assert.Equal(0, Player.ExceptionCount);
		}

		[Fact]
		public void StimulationBoxGivesAnS1TrainThenS2AndS3AtTheirCouplingIntervals()
		{
			Started();
			Sim.Get<Init>("/Scr").findDefaultRVAcells();   // the RVA row's D
			glo.epWirePid = 10;                               // its P: the box on that electrode
			pac.setupCEPpacing(glo.epWirePid, false);
			glo.paS1[8] = glo.paS2[8] = glo.paS3[8] = true;  // S1 x 3 at 600, S2 at 400, S3 at 300
			glo.paNOBs1[8] = 3;
			pac.calcTotalPace(8, false);
			pac.resetPAtime(8, false);                        // ON
			glo.paGO[8] = true;
			List<int> on = Onsets(8, 450);
			int[] d = on.Zip(on.Skip(1), (x, y) => y - x).ToArray();
			Assert.True(d.Length == 4, "stimuli " + string.Join(",", on));
			Assert.InRange(d[0], 595, 600);
			Assert.Equal(new[] { 600, 400, 300 }, d.Skip(1));
			Assert.False(glo.paGO[8]);
			Assert.Equal(0, Player.ExceptionCount);
		}

		[Fact]
		public void DroppedTipStartsActivationAtItsCell()
		{
			Started();
			glo.saF = false;                                  // no sinus beats in the way
			Run(200);
			glo.paEF = true;                                  // the edit panel's pacing button
			glo.paF[5] = glo.paEF;
			pac.actionPacingE(5);
			Run(2);
			int cc = DragTip(5, Apex(false));
			Assert.True(glo.paFV[5]);
			pac.calcTotalPace(5, true);                       // the PES editor's go
			glo.paGO[5] = true;
			int t0 = glo.T;
			Run(6);
			Assert.True(lfV.aF[cc]);
			float far = Enumerable.Range(0, lfV.nC).Max(i => (lfV.cPos[i] - lfV.cPos[cc]).magnitude);
			int[] now = Enumerable.Range(0, lfV.nC).Where(i => lfV.aF[i] && lfV.aT[i] >= t0 - glo.APDfixA).ToArray();
			Assert.True(now.Length > 1);
			Assert.All(now, i => Assert.True(lfV.aT[i] >= lfV.aT[cc] && (lfV.cPos[i] - lfV.cPos[cc]).magnitude < far / 2));
			Assert.Equal(0, Player.ExceptionCount);
		}

		[Fact]
		public void MultipointPacingFiresBothLvCathodesThenTheRvLeadAfterTheAvDelay()
		{
			Started();
			Multipoint();
			Dictionary<int, int> first = new Dictionary<int, int>();
			Onsets(1, 300, () => { for (int l = 1; l <= 4; l++) if (glo.paV[l] > 0 && !first.ContainsKey(l)) first[l] = glo.T; });
			Assert.True(first.ContainsKey(3) && first.ContainsKey(4) && first.ContainsKey(2), "leads " + string.Join(",", first));
			Assert.Equal(glo.paceDelay1, first[4] - first[3]);
			Assert.Equal(glo.paceDelay2, first[2] - first[4]);
			Assert.Contains(" + ", glo.paQvectLabel);           // two cathodes: the multipoint vector
			Assert.True(glo.paFV[3] && glo.paFV[4] && lfV.LV[glo.paId[3]]);
			Assert.Equal(0, Player.ExceptionCount);
		}

		[Fact]
		public void SlDelayLvefAndAnEctopicFocusFollowTheBeats()
		{
			Sim.Start();
			// the S-L markers of the scene (septum, four lateral LV sites), before Marker.Start snaps them
			int[] lat = Enumerable.Range(0, lfV.nC).Where(i => lfV.LV[i] && lfV.B[i] && !lfV.SE[i]).Where((x, k) => k % 100 == 0).Take(4).ToArray();
			GameObject.Find("/Marker/slS").transform.position = lfV.cPos[Enumerable.Range(0, lfV.nC).First(i => lfV.SE[i] && lfV.B[i])];
			for (int q = 0; q < 4; q++) GameObject.Find("/Marker/slL" + (q + 1)).transform.position = lfV.cPos[lat[q]];
			Sim.LogIn();
			Run(60);
			Assert.NotEqual(glo.slRefCS, glo.slRefCL1);
			Multipoint();
			glo.slF = glo.conF = glo.lvefF = true;           // measure (actionMPPmeasure), contraction on
			int sl = 0;
			Onsets(1, 400, () => sl = System.Math.Max(sl, glo.slDelay));
			Assert.True(sl > 0, "S-L delay");
			Assert.InRange(glo.lvef, 10f, 90f);
			// an ectopic focus of a case (lead 0, embedded): its S1 train fires it every 700 ms, a
			// beat conducted to it resets its timer
			Sim.Get<Init>("/Scr").resetPAall(false);
			glo.paId[0] = glo.paIdRVsept; glo.paFV[0] = true;
			glo.paF[0] = glo.paEmbeded[0] = glo.paDPF[0] = glo.paINF[0] = glo.paS1[0] = true;
			glo.paCIs1[0] = 700;
			pac.actionPAF();
			pac.calcTotalPace(0, true);
			glo.paGO[0] = true;
			List<int> on = Onsets(0, 300);
			Assert.True(on.Zip(on.Skip(1), (x, y) => y - x).Any(d => d >= 695 && d <= 700), "focus " + string.Join(",", on));
			Assert.Equal(0, Player.ExceptionCount);
		}
	}
}
