using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Simulator.Tests
{
	/// <summary>PR/RR bars, the CSP view's rows, synchronised shock in the 12-lead view,
	/// the PVI and AV node ablation sequences.</summary>
	public class EcgBarsShockAndAblationTests
	{
		static string[] Screen() => Sim.Do("screen").Split('\n');

		// the centre x of each control of this kind and text, by row (y)
		static ILookup<float, float> Centres(string kind, string text) => Screen()
			.Where(l => l.StartsWith(kind + " [") && l.Contains("] \"" + text + "\""))
			.Select(Sim.Rect).ToLookup(r => r[1], r => r[0] + r[2] / 2);

		// with the P, R and T markers on, the PR bar runs from a P mark to the next R mark
		// and the RR bar from one R mark to the next, one sinus cycle long at 70 and at 100 bpm;
		// with the markers off there are no bars
		[Fact]
		public void PrAndRrBarsSpanTheMarkedWavesAtTwoSinusRates()
		{
			Sim.Start();
			Sim.LogIn();
			Global glo = Sim.Glo;
			Sim.Do("click closeIcon");
			Sim.Do("click Options");
			Sim.Do("click P, R and T waves");
			Assert.True(glo.ecgPRshowF && glo.ecgRRshowF);
			var rr = new float[2];
			for (int k = 0; k < 2; k++)
			{
				Sim.Until(() => glo.ecgRRst > -1 && glo.ecgRRet > glo.ecgRRst && glo.ecgPRet > -1 && glo.ecgRRet < glo.gT && glo.ecgPRet < glo.gT, 1000);
				var bars = Centres("Label", "-").OrderBy(g => g.Count()).ToArray();
				Assert.Equal(2, bars.Length);
				float[] p = Centres("Label", "P").SelectMany(g => g).ToArray(), r = Centres("Label", "R").SelectMany(g => g).ToArray();
				Assert.Contains(bars[0].Min(), p);
				Assert.Contains(bars[0].Max(), r);
				Assert.Contains(bars[1].Min(), r);
				Assert.Contains(bars[1].Max(), r);
				Assert.DoesNotContain(r, x => x > bars[1].Min() && x < bars[1].Max());
				rr[k] = bars[1].Max() - bars[1].Min();
				if (k > 0) break;
				// the sinus rate up by 30 bpm (the Options window's rate row), the markers off and on
				float y = Sim.Rect(Screen().First(l => l.Contains("tip \"Sinus rate\"")))[1];
				string plus = Screen().First(l => l.Contains("\"plusIcon\"") && Sim.Rect(l)[1] == y);
				for (int i = 0; i < 6; i++) Sim.ClickAt(plus);
				Assert.Equal(100f, glo.SARate);
				Sim.Do("click P, R and T waves");
				Sim.Do("frames 2");
				Assert.False(glo.ecgPRshowF || glo.ecgRRshowF);
				Assert.Empty(Centres("Label", "-"));
				Sim.Do("click P, R and T waves");
			}
			Assert.InRange(rr[0] / rr[1], 1.36f, 1.5f);   // 100/70
			Assert.Equal(0, Player.ExceptionCount);
		}

		// the CSP guide's 15-channel view: the HIS row shows the His catheter's EGM, and
		// when the CSP lead paces (non-selective, then selective LBB pacing) the Pace row shows its
		// stimuli and the COI row the potential at its tip
		[Fact]
		public void CspViewHisPaceAndCoiRowsShowTheirChannels()
		{
			Sim.Start();
			Sim.LogIn(18);
			Sim.Do("click Start");
			Global glo = Sim.Glo;
			LoadCT lfCT = Sim.Get<LoadCT>("/Fiber/CT");
			Assert.True(glo.tutoLevelId == 71 && glo.sim15CSPF && glo.EPwHISf);
			// each row's newest point is its channel's value (this frame's or, drawn first, the
			// last): HIS ecgV[17], Pace ecgV[12], COI ecgV[13]
			int[] ch = { 17, 12, 13 };
			float[] Rows(int frames, Action each = null)
			{
				float[] pk = new float[3], last = new float[3];
				for (int f = 0; f < frames; f++)
				{
					Sim.Do("frames 1");
					for (int i = 0; i < 3; i++)
					{
						float v = glo.ecgV[ch[i]];
						Assert.Contains(glo.gV15[12 + i], new[] { v, last[i] }.Select(e => Mathf.RoundToInt(glo.gSBase15[12 + i].y + glo.gStripeHalf15 * glo.ecgVSF * e)));
						pk[i] = Math.Max(pk[i], Math.Abs(v));
						last[i] = v;
					}
					each?.Invoke();
				}
				return pk;
			}
			// the lead not placed: the His EGM, nothing on the Pace and COI rows
			float[] pk = Rows(400);
			Assert.True(pk[0] > 0.05f && pk[1] == 0f && pk[2] == 0f, string.Join(" ", pk));
			Sim.Do("key P shift ctrl");                  // LVSP
			foreach (bool selective in new[] { false, true })
			{
				Sim.Do("key P shift ctrl");              // NSLBBP, then SLBBP
				Assert.Equal(selective ? glo.cspSLBBid : glo.cspNSLBBid, glo.paId[1]);
				int tip = glo.paId[1], paced = 0, t = -1;
				pk = Rows(500, () =>
				{
					if (glo.ecgV[12] > 0f && glo.T != t) { paced++; t = glo.T; }
					if (glo.ecgV[12] > 0f) Assert.True(glo.ecgV[13] > 0.5f && lfCT.aF[tip], "tip " + glo.ecgV[13]);
				});
				Assert.True(paced >= 2 && pk[1] > 0.3f && pk[2] > 0.5f, paced + ": " + string.Join(" ", pk));
			}
			Assert.Equal(0, Player.ExceptionCount);
		}

		// the 12-lead view: V5 and V6 show a tall R, and a synchronised shock waits for the
		// next R wave; a shock while uncharged is refused, an unsynchronised one fires at once
		[Fact]
		public void SyncShockIn12LeadViewFiresOnTheNextRWave()
		{
			Sim.Start();
			Sim.LogIn();
			Global glo = Sim.Glo;
			Sim.Do("click closeIcon");
			Sim.Do("click ecgIcon");
			Sim.Do("click 12-lead ECG");
			float[] r = new float[12];
			for (int f = 0; f < 400; f++)
			{
				Sim.Do("frames 1");
				for (int i = 0; i < 12; i++) r[i] = Math.Max(r[i], glo.ecgV[i]);
			}
			Assert.True(r[10] > 0.5f && r[11] > 0.8f && r[11] > 5 * r[6], string.Join(" ", r));
			Sim.Do("click Defibrillator");
			Sim.Do("click Sync");
			Sim.Do("screen");                        // (clears the sounds list)
			Sim.Do("click Shock");                   // uncharged: refused
			Sim.Do("frames 5");
			Assert.False(glo.defibShockF);
			Assert.DoesNotContain("sound: snd6", Sim.Do("screen"));
			foreach (bool sync in new[] { true, false })
			{
				Sim.Do("click Charge");
				Sim.Until(() => glo.defibChargedF, 200);
				Sim.Until(() => glo.ecgV[11] < 0.1f, 300);
				Sim.Do("click Shock");
				float v = 0f;
				int waited = 0;
				for (; waited < 250 && glo.defibShockF; waited++)
				{
					v = glo.ecgV[11];
					Sim.Do("frames 1");
				}
				Assert.True(glo.sim12ECGF && !glo.defibShockF && !glo.defibChargedF && glo.defibShockST == glo.T);
				Assert.Contains("sound: snd6", Sim.Do("screen"));
				if (sync) Assert.True(waited > 1 && v > 0.5f, "shock at " + waited + ", V6 " + v);
				else Assert.True(waited <= 1);
				Sim.Do("click Sync");                // off for the second shock
			}
			Assert.Equal(0, Player.ExceptionCount);
		}

		// the AF (CPD) level's page 19 runs the pulmonary vein isolation at its markers (the
		// left veins' ring on the LA's posterior wall first), page 20 the AV node ablation to AV
		// block; leaving a page ends its sequence
		[Fact]
		public void PviAndAvNodeAblationSequencesRunOnTheirPages()
		{
			Sim.Start();
			Sim.LogIn();
			Global glo = Sim.Glo;
			Marker mark = Sim.Get<Marker>("/Marker");
			LoadA lfA = Sim.Get<LoadA>("/Fiber/A");
			int Shown(string path, int n) => Enumerable.Range(1, n).Count(i => GameObject.Find(path + i).GetComponent<Renderer>().enabled);
			foreach (string c in new[] { "Main menu", "Tutorials", "Supraventricular rhythms", "Atrial fibrillation (CPD)" }) Sim.Do("click " + c);
			Sim.ClickWith("Click to continue");
			for (int i = 0; i < 18; i++) Sim.Do("click Next page");
			Sim.Do("frames 2");
			Assert.False(mark.pviAblL.activeSelf || mark.avAbl.activeSelf);
			Sim.Do("click Next page");               // page 19
			Sim.Do("frames 160");                    // 3 s: three steps on the left veins
			Assert.True(glo.tutoPageId == 19 && mark.pviAblL.activeSelf && mark.pviAblR.activeSelf);
			Assert.InRange(Shown("/Marker/pviAbl/pviL/pviL", 24), 2, 3);
			Assert.True(lfA.aba.Count(a => a) >= 18);
			// round the left veins: LA cells of the posterior wall, left of the LA's roof cell
			Vector3 roof = lfA.cPos[glo.LAid];
			Assert.All(Enumerable.Range(0, lfA.nC).Where(c => lfA.aba[c]), c => Assert.True(lfA.LA[c] && lfA.cPos[c].z < roof.z && lfA.cPos[c].x < roof.x));
			Sim.Do("click Next page");               // page 20: the isolation ends, the AV node's runs
			Sim.Do("frames 2");
			Assert.False(glo.pviAblF || mark.pviAblL.activeSelf || lfA.aba.Any(a => a));
			Assert.True(mark.avAbl.activeSelf && glo.ablateAVonF && !glo.avBlockF);
			Sim.Do("frames 250");                    // 5 s: four steps, then AV block
			Assert.Equal(4, Shown("/Marker/avAbl/avAbl", 4));
			Assert.True(glo.avBlockF && !glo.ablateAVonF);
			Sim.Do("click Previous page");           // back to 19: the block ends, the isolation restarts
			Sim.Do("frames 2");
			Assert.False(glo.avBlockF || mark.avAbl.activeSelf);
			Assert.True(glo.pviAblF && glo.tutoPageId == 19);
			Assert.Equal(0, Player.ExceptionCount);
		}
	}
}
