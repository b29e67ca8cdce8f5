using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using UnityEngine;
using Vectrosity;
using Xunit;

namespace Simulator.Tests
{
	/// <summary>The beating heart and its ECG, behind the login (Sim.LogIn).</summary>
	public class HeartTests
	{
		// logged in; the tutorial text window closed (it covers the ECG column) and the ECG column
		// opened with its icon
		static Global Begin()
		{
			Sim.Start();
			Sim.LogIn();
			Sim.Do("click Close");
			Sim.Do("click ecgIcon");
			return Sim.Glo;
		}

		// n frames, with a look after each
		static void Run(int n, Action each)
		{
			for (int k = 0; k < n; k++) { Sim.Do("frames 1"); each(); }
		}

		// clicks the centre of the n-th control drawn with this text
		static string Click(string text, int n)
		{
			return Sim.ClickAt(Sim.Do("screen").Split('\n').Where(l => l.Contains(" \"" + text + "\"")).ElementAt(n));
		}

		static List<Vector2> Trace(int lead)
		{
			FieldInfo f = typeof(WWWEcgGui).GetField("gS12", BindingFlags.Instance | BindingFlags.NonPublic);
			return ((VectorLine)((ArrayList)f.GetValue(Sim.Get<WWWEcgGui>("/Scr2")))[lead]).points2;
		}

		// the sinus node fires each SA cycle, the beat crosses the AV node and His into both
		// ventricles, which repolarise; the speed control and pause change how fast it runs
		[Fact]
		public void SinusRhythmBeatsAtTheSARateAndFollowsSpeedAndPause()
		{
			Global glo = Begin();
			LoadV lfV = Sim.Get<LoadV>("/Fiber/V");
			var sa = new List<float>();
			var his = new List<float>();
			var v = new List<(float t, int n)>();
			Sim.Do("frames 5");
			Run(420, () =>
			{
				if (glo.SAdepT > 0 && !sa.Contains(glo.SAdepT)) sa.Add(glo.SAdepT);
				if (glo.hisArrT > 0 && !his.Contains(glo.hisArrT)) his.Add(glo.hisArrT);
				v.Add((glo.T, lfV.aF.Count(a => a)));
			});
			Assert.Equal(Mathf.Round(60000f / glo.SARate), glo.SAcycleDur);
			Assert.InRange(sa[1] - sa[0] - glo.SAcycleDur, -glo.dT, glo.dT);
			Assert.InRange(his[0] - sa[0], 80, 250);
			var beat = v.Where(x => x.t > sa[0] && x.t < sa[1]).ToList();
			Assert.Equal(0, beat.Where(x => x.t <= his[0]).Max(x => x.n));
			Assert.Equal(lfV.nC, beat.Max(x => x.n));
			Assert.Equal(0, beat.Last().n);
			// 150 frames at 50 fps, then at 150 fps (one FixedUpdate every third frame)
			Sim.Do("click Simulation speed");
			float t0 = glo.T;
			Sim.Do("frames 150");
			Assert.Equal(150 * glo.dT, glo.T - t0);
			Sim.Do("click Slower Simulation speed");
			Sim.Do("frames 6");
			t0 = glo.T;
			Sim.Do("frames 150");
			Assert.Equal(50 * glo.dT, glo.T - t0);
			Assert.Contains("\"150 fps\"", Sim.Do("screen"));
			Sim.Do("click Pause");
			float[] cells = (float[])lfV.cAP.Clone();
			t0 = glo.T;
			Sim.Do("frames 60");
			Assert.Equal(t0, glo.T);
			Assert.Equal(cells, lfV.cAP);
			Sim.Do("click Play");
			Sim.Do("frames 6");
			Assert.True(glo.T > t0);
			Assert.Equal(0, Player.ExceptionCount);
		}

		// the 12 traces follow ecgV with P, QRS and T in order; the layout, ECG speed and
		// vertical scale change them; pause stops them and the slider shows the stored past
		[Fact]
		public void TwelveLeadsShowPQrsTAndFollowLayoutSpeedScaleAndPause()
		{
			Global glo = Begin();
			Sim.Do("click 12-lead ECG");
			var sa = new List<float>();
			var his = new List<float>();
			var tr = new List<(float t, float ii)>();
			float[] last = new float[12];
			Run(400, () =>
			{
				if (glo.SAdepT > 0 && !sa.Contains(glo.SAdepT)) sa.Add(glo.SAdepT);
				if (glo.hisArrT > 0 && !his.Contains(glo.hisArrT)) his.Add(glo.hisArrT);
				tr.Add((glo.T, glo.ecgV[1]));
				Assert.Equal(-0.5f * (glo.ecgV[0] + glo.ecgV[1]), glo.ecgV[3], 5);   // aVR
				// each trace's newest point: the lead's value (this frame's or, drawn first, the last)
				for (int i = 0; i < 12; i++)
					Assert.Contains(glo.gV12[i], new[] { glo.ecgV[i], last[i] }.Select(e => Mathf.RoundToInt(glo.gSBase12[i].y + glo.gStripeHalf12 * glo.ecgVSF * e)));
				last = (float[])glo.ecgV.Clone();
			});
			Assert.Equal(glo.gV12[1], Trace(1)[glo.gT12].y);
			Assert.Contains("\"Heart rate " + glo.SARate + " bpm\"", Sim.Do("screen"));
			var beat = tr.Where(x => x.t > sa[0] && x.t < sa[1]).ToList();
			float p = beat.Where(x => x.t < his[0]).Max(x => Math.Abs(x.ii));
			float qrs = beat.Where(x => x.t >= his[0] && x.t < his[0] + 150).Max(x => Math.Abs(x.ii));
			float t = beat.Where(x => x.t >= his[0] + 200).Max(x => Math.Abs(x.ii));
			Assert.True(p > 0.005f && qrs > 3 * p && t > 0.005f, "P " + p + " QRS " + qrs + " T " + t);
			Sim.Do("click ECG format");
			Sim.Do("frames 2");
			Assert.Equal((6, 2), (glo.ecg12Rows, glo.ecg12Columns));
			Assert.True(glo.gSBase12[6].x > glo.gSBase12[0].x + 100);
			Sim.Do("click ECG speed");
			Click("plusIcon", 0);
			Click("plusIcon", 1);
			Assert.Equal((2f, 1.1f), (glo.ecgSpeedR, glo.ecgVSF));
			Assert.Contains("\"50 mm/s  11 mm/mV\"", Sim.Do("screen"));
			Sim.Do("frames 300");
			Sim.Do("click Pause");
			float[] y = Trace(1).Select(q => q.y).ToArray();
			float[] cells = (float[])Sim.Get<LoadV>("/Fiber/V").cAP.Clone();
			Sim.Do("frames 30");
			Assert.Equal(y, Trace(1).Select(q => q.y).ToArray());
			float sy = Sim.Rect(Sim.Do("screen").Split('\n').First(l => l.StartsWith("HorizontalSlider")))[1] + 9;
			Sim.Do(FormattableString.Invariant($"drag {glo.gStart12.x + glo.gT12} {sy} {glo.gStart12.x + 20} {sy}"));
			Assert.True(glo.tScroll < 0);
			Assert.NotEqual(cells, Sim.Get<LoadV>("/Fiber/V").cAP);
			Assert.Equal(0, Player.ExceptionCount);
		}

		// the strip steps through the leads and moves; the half-screen 12-lead goes full
		// screen, its paper resets while paused, and its export posts each lead's samples
		[Fact]
		public void StripStepsLeadsAndMovesAndTheTwelveLeadsGoFullScreenAndExport()
		{
			Global glo = Begin();
			Sim.Do("click nextUIcon");
			Assert.Equal(2, glo.ecgSet);
			Assert.Equal(new[] { 2 }, Enumerable.Range(0, 12).Where(i => glo.gF[i]));
			float most = 0;
			Run(250, () => most = Math.Max(most, Math.Abs(glo.ecgV[2])));
			Assert.True(most > 0.01f);
			Assert.Contains("] \"III\"", Sim.Do("screen"));
			Func<float> strip = () => Sim.Rect(Sim.Do("screen").Split('\n').First(l => l.EndsWith("tip \"Pause\"")))[0];
			float x = strip();
			Sim.Do("click ECG left");
			Sim.Do("frames 2");
			Assert.Equal(0, glo.singleECGloc);
			Assert.True(strip() < x - 100);
			Sim.Do("click 12-lead ECG");
			Sim.Do("frames 2");
			Assert.StartsWith("clicked", Sim.Do("click Full-screen ECG"));
			Sim.Do("frames 2");
			Assert.True(glo.fullScreenECGF);
			Assert.Equal((4, 4), (glo.ecg12Rows, glo.ecg12Columns));
			Sim.Do("click Pause");
			int paper = glo.ecgPaperResId;
			Sim.Do("click Zoom in");
			Sim.Do("frames 1");
			Assert.Equal((paper + 1) % 4, glo.ecgPaperResId);
			Sim.Do("click Full-screen ECG");
			Assert.False(glo.fullScreenECGF);
			using (var web = new WebStandIn())
			{
				Environment.SetEnvironmentVariable("WEB_HOST", web.Host);
				// on a system that writes decimals with a comma, the samples still go out with the
				// dot that the import reads
				CultureInfo was = CultureInfo.CurrentCulture, comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
				comma.NumberFormat.NumberDecimalSeparator = ",";
				CultureInfo.CurrentCulture = comma;
				try
				{
					Sim.Do("click editIcon");
					Sim.Do("click Export signals");
					Assert.True(glo.exportSig12F);
					Sim.Until(() => web.Requests().Where(r => r.StartsWith("POST")).Count(r => r.StartsWith("POST /signals.example/")) == 12, 1500);
					Assert.All(web.Requests().Where(r => r.StartsWith("POST")), r => Assert.EndsWith(" 200", r));
					string url = web.Host + "/signals.example/cgi-data/s12/patho_" + glo.pathoId + "_" + glo.pathoShortName[glo.pathoId] + "_s1.txt";
					string lead = new StreamReader(new HttpClient().Send(new HttpRequestMessage(HttpMethod.Get, url)).Content.ReadAsStream()).ReadToEnd();
					Assert.Contains(".", lead);
					Assert.DoesNotContain(",", lead);
				}
				finally
				{
					Environment.SetEnvironmentVariable("WEB_HOST", null);
					CultureInfo.CurrentCulture = was;
				}
			}
			Assert.Equal(0, Player.ExceptionCount);
		}

		// a caliper on the paused 12-lead trace from one QRS to the next reads the cycle in ms
		// and, switched, in bpm
		[Fact]
		public void CaliperAcrossTwoBeatsReadsTheCycle()
		{
			Global glo = Begin();
			Sim.Do("click 12-lead ECG");
			var his = new List<(float t, int x)>();
			Run(560, () => { if (glo.hisArrT > 0 && !his.Any(h => h.t == glo.hisArrT)) his.Add((glo.hisArrT, glo.gT12)); });
			var a = his[his.Count - 2];
			var b = his[his.Count - 1];
			Sim.Do("click Pause");
			Sim.Do("click Calipers");
			Vector2 at = glo.gSBase12[1];
			Sim.Do(FormattableString.Invariant($"click {at.x + a.x} {Screen.height - at.y}"));
			Sim.Do(FormattableString.Invariant($"click {at.x + b.x} {Screen.height - at.y}"));
			Assert.InRange(glo.caliperLms[0], b.t - a.t - 10, b.t - a.t + 10);
			Assert.InRange(b.t - a.t, glo.SAcycleDur - 20, glo.SAcycleDur + 20);
			Assert.Contains("\"" + glo.caliperLms[0] + "ms\"", Sim.Do("screen"));
			Sim.Do("click Heart rate");
			Assert.Contains("\"" + Mathf.RoundToInt(60000f / glo.caliperLms[0]) + "bpm\"", Sim.Do("screen"));
			Assert.Equal(0, Player.ExceptionCount);
		}

		// the electrode view draws the heart vector and its projection on the lead, which
		// follow EHV through the beat; the wave labels mark P, R and T on the strip
		[Fact]
		public void HeartVectorFollowsTheBeatAndTheStripLabelsItsWaves()
		{
			Global glo = Begin();
			Sim.Do("click P, R and T waves");
			Assert.True(glo.ecgPwaveDetectF && glo.ecgRwaveDetectF && glo.ecgTwaveDetectF);
			Sim.Do("click ECG leads");
			Assert.True(glo.ehvF && glo.ehvpF);
			FieldInfo f = typeof(SetLLV).GetField("ehvLine", BindingFlags.Instance | BindingFlags.NonPublic);
			bool rest = false, beat = false;
			Run(500, () =>
			{
				List<Vector2> l = ((VectorLine)f.GetValue(Sim.Get<SetLLV>("/ECG"))).points2;
				if (glo.EHV.magnitude == 0) { rest = true; Assert.Equal(l[0], l[1]); }
				if (glo.EHV.magnitude > 20) { beat = true; Assert.NotEqual(l[0], l[1]); }
			});
			Assert.True(rest && beat);
			string screen = Sim.Do("screen");
			foreach (string w in new[] { "P", "R", "T" }) Assert.Contains("] \"" + w + "\"", screen);
			Assert.Equal(0, Player.ExceptionCount);
		}
	}
}
