using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Simulator.Tests
{
	/// <summary>
	/// The pacing rules. Every control that reaches them sits behind the licence: the desktop start
	/// notice asks for a login that the licence server refuses, the mobile and web guide editions
	/// have expired, and the free demo offers no pacing row. So these tests start the scene as Main
	/// does, leave the licence state as it is, and make the calls and raise the flags that the
	/// pacing controls make. The start notice holds the clock (blockGUIF) each frame; Run lets the
	/// clock go on frame by frame, as it does once a user is past the notice.
	/// </summary>
	public class PacingTests
	{
		static Global glo => Sim.Glo;
		static Pacing pac => Sim.Get<Pacing>("/Scr2");
		static LoadV lfV => Sim.Get<LoadV>("/Fiber/V");

		static void Run(int n)
		{
			for (int i = 0; i < n; i++) { glo.blockGUIF = false; Player.Frames(1); }
		}

		// the EP view on (the EP toggle's request), the heart beating
		static void Started()
		{
			Sim.Start();
			Sim.Until(() => glo.go);
			glo.showEP = true;
			Run(60);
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

		// the console's drag from a marker's tip onto a cell, in GUI coordinates
		static void DragTip(int lead, Vector3 to)
		{
			Camera cam = GameObject.Find("/MainCamera/CamAt/Camera").GetComponent<Camera>();
			Vector3 a = cam.WorldToScreenPoint(Sim.Get<Marker>("/Marker").paM[lead].transform.position);
			Vector3 b = cam.WorldToScreenPoint(to);
			Sim.Do($"drag {a.x} {Screen.height - a.y} {b.x} {Screen.height - b.y}");
		}

		// temporary wire (g353 launcher), inserted by the wire button, dropped on the RV apex
		static int TemporaryWireOnApex(bool jugular)
		{
			Started();
			glo.paPESu = true;
			pac.setupTemporarySinglePacing();
			Run(5);
			if (jugular) { glo.paceWireJugF = true; glo.paceWireFemF = false; }
			glo.paceWire1F = true;
			glo.startPaceWire1F = true;
			Sim.Until(() => glo.paceWirePlace1F, 400);
			Assert.True(glo.paceWire1INF);
			Run(1);
			DragTip(6, lfV.cPos[glo.paIdRVapex]);
			Assert.True(glo.paFV[6] && glo.paId[6] > -1 && lfV.RV[glo.paId[6]], "wire on cell " + glo.paId[6]);
			return glo.paId[6];
		}

		static bool Caught(int t, int s) => t >= s - glo.APDfixA && t <= s + 5 - glo.APDfixA;

		static void PaceWire(float rate, float volts)
		{
			glo.paRate[6] = rate;                            // the Rate knob (PARate)
			glo.paCycleDur[6] = glo.paCIs1[6] = pac.calcPAcycle(6);
			pac.calcTotalPace(6, true);
			glo.paVV[6] = Sim.Get<Init>("/Scr").convertVtoN(volts, false);
			glo.paFFtpw = true;
			pac.actionPace(6, -1, -1, -1, glo.paFFtpw, false);
		}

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
		public void PacingIsBehindTheLicenceInEveryEdition()
		{
			Sim.Start(null, 100);
			string screen = Sim.Do("screen");
			Assert.Contains("Please log in.", screen);
			Assert.DoesNotContain("\"Pacing\"", screen);
			Assert.Equal(0, glo.T);
			Sim.Start(new[] { "--platform", "Android" }, 100);
			Assert.Equal(17, glo.productTag);
			Assert.Contains("guide has expired", Sim.Do("screen"));
			Assert.Equal(0, glo.T);
		}

		[Fact]
		public void TemporaryWireCapturesAtTheSetRateAboveThresholdOnly()
		{
			int cc = TemporaryWireOnApex(false);
			PaceWire(100, glo.paVDef);
			List<int> caught = new List<int>();
			List<int> on = Onsets(6, 300, () => { if (lfV.aF[cc] && !caught.Contains(lfV.aT[cc])) caught.Add(lfV.aT[cc]); });
			Assert.True(on.Count >= 2, "stimuli " + string.Join(",", on));
			Assert.All(on.Zip(on.Skip(1), (x, y) => y - x), d => Assert.InRange(d, 600, 610));
			// a stimulus to a resting cell captures it (within a tick, back-dated by APDfixA), and
			// the ECG spike shows
			Assert.True(on.Count(s => caught.Any(t => Caught(t, s))) >= 2, "captures " + string.Join(",", caught));
			Assert.True(glo.paSpikeVpF);
			// the lowest output does not reach the threshold
			PaceWire(100, glo.paVMin);
			caught.Clear();
			on = Onsets(6, 300, () => { if (lfV.aF[cc] && !caught.Contains(lfV.aT[cc])) caught.Add(lfV.aT[cc]); });
			Assert.NotEmpty(on);
			Assert.DoesNotContain(caught, t => on.Any(s => Caught(t, s)));
			Assert.Equal(0, Player.ExceptionCount);
		}

		[Fact]
		public void TemporaryWireSensesIntrinsicBeatsAndIsInhibited()
		{
			TemporaryWireOnApex(true);
			Assert.True(glo.paceWireJugF);
			// VVI at 40 ppm under a sinus rate of 70: after the first stimulus every beat is sensed
			PaceWire(40, glo.paVDef);
			List<int> sensed = new List<int>();
			List<int> on = Onsets(6, 500, () => { if (glo.paSst[6] > -1 && !sensed.Contains(glo.paSst[6])) sensed.Add(glo.paSst[6]); });
			Assert.True(on.Count == 1, "stimuli " + string.Join(",", on) + " senses " + string.Join(",", sensed));
			Assert.True(sensed.Count(t => t > on[0] + glo.paceBlank) >= 2, "senses " + string.Join(",", sensed));
			// the Sense knob at its maximum: the beats go unsensed, so it paces at the set rate
			glo.paSV[6] = Sim.Get<Init>("/Scr").convertVtoN(glo.paSMax, true);
			on = Onsets(6, 500);
			Assert.True(on.Zip(on.Skip(1), (x, y) => y - x).Any(d => d >= 1500 && d <= 1505), "stimuli " + string.Join(",", on));
			Assert.Equal(0, Player.ExceptionCount);
		}

		[Fact]
		public void DualGeneratorModesPaceAndSenseTheChambersTheirNamesGive()
		{
			Started();
			TutoGuiPar gp = Sim.Get<TutoGuiPar>("/Tuto");
			glo.paPESepg = true;
			glo.epgDualF = true;
			glo.epgDualModeId = 3;
			pac.setupTemporaryDualPacing();
			// the device starts in DDD, whose sensed AV delay is 30 ms under the paced one
			Assert.Equal("DDD", glo.paModeStr);
			Assert.Equal(glo.epgDualPAV - 30, glo.epgDualSAV);
			// both wires in: the atrial one (7) on the RA, the ventricular one (6) on the RV apex
			glo.paId[7] = glo.paIdRA1; glo.paFA[7] = true;
			glo.paId[6] = glo.paIdRVapex; glo.paFV[6] = true;
			glo.paceWire1F = glo.paceWire1INF = glo.paceWire2F = glo.paceWire2INF = true;
			glo.paFFepg = true;
			// the rate knob, down to 50 ppm: under the sinus rate, so intrinsic beats come
			typeof(TutoGuiPar).GetMethod("setPaDualRate", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(gp, new object[] { 7, 6, 50f });
			string[] names = { "DDD", "DDI", "DOO", "AAI", "AOO", "VVI", "VOO", "OOO" };
			for (int m = 0; m < names.Length; m++)
			{
				glo.epgDualModeId = m;
				gp.setPaDualMode(7, 6, m, true, true);
				bool aSensed = false, vSensed = false;
				List<int> v = new List<int>(); float lv = 0;
				List<int> a = Onsets(7, 200, () => { aSensed |= glo.paSst[7] > -1; vSensed |= glo.paSst[6] > -1; if (glo.paV[6] > 0 && lv <= 0) v.Add(glo.T); lv = glo.paV[6]; });
				string n = names[m];
				Assert.Equal(n, glo.paModeStr);
				Assert.True(a.Count > 0 == (n[0] == 'D' || n[0] == 'A'), n + " A paced " + a.Count);
				Assert.True(v.Count > 0 == (n[0] == 'D' || n[0] == 'V'), n + " V paced " + v.Count);
				Assert.True(aSensed == (n[1] == 'D' || n[1] == 'A'), n + " A sensed " + aSensed);
				Assert.True(!vSensed || n[1] == 'D' || n[1] == 'V', n + " V sensed");
				Assert.True(vSensed || n != "VVI" && n != "DDI", n + " V not sensed");
			}
			// the DOO key: both chambers at the maximum output, asynchronous
			gp.doo(7, 6, true);
			Assert.Equal("DOO", glo.paModeStr);
			Assert.True(glo.paVV[6] > glo.paVV[7] && glo.paVV[7] > Sim.Get<Init>("/Scr").convertVtoN(glo.paVDef, false));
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
			DragTip(5, lfV.cPos[glo.paIdRVapex]);
			int cc = glo.paId[5];
			Assert.True(glo.paFV[5] && (lfV.cPos[cc] - lfV.cPos[glo.paIdRVapex]).magnitude < 30f, "dropped on " + cc);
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
			Sim.Until(() => glo.go);
			glo.showEP = true;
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
