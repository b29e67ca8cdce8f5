using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Simulator.Tests
{
	/// <summary>Parameters, pathology cases and drugs, from the main screen behind the login.</summary>
	public class PathoTests
	{
		// the EP menu's pathology list (TutoGui.EPsimMenu) loads a case (WWWPathoData), and
		// the combination icon adds a second one on top.
		[Fact]
		public void ChoosingACaseFromTheMenuLoadsItAndACombinationAddsASecond()
		{
			Sim.Start();
			Sim.LogIn();
			Global glo = Sim.Glo;
			LoadCT lfCT = Sim.Get<LoadCT>("/Fiber/CT");
			Click("Clinical electrophysiology");
			Sim.Do("frames 5");     // the EP view lays its panels out
			Click("Pathology menu");
			Click("Sinus tachycardia");
			Sim.Until(() => glo.SARate == 120f, 20);
			// p/patho_12_ST.txt: a sinus rate of 120 per minute; the His bundle fires every 500 ms
			Assert.False(glo.failPathoLocalLoad);
			Assert.Equal("ST", ((ArrayList)glo.state[12])[1]);
			Assert.Contains("Label [128 50 266 19] \"Sinus tachycardia\"", Sim.Do("screen"));
			Assert.InRange(Cycle(() => lfCT.aT[0], 1), 490, 510);

			// LBBB on top: its bundle block and ablation lines are added, the faster rate stays
			Click("Combine a second pathology");
			Click("Pathology menu");
			Click("Left bundle branch block");
			Sim.Do("frames 5");
			Assert.True(glo.bbbF);
			Assert.True(lfCT.block[glo.lbbbId]);
			Assert.True(glo.comboABLF);
			Assert.False(glo.failABLLocalLoad);
			Assert.Equal(120f, glo.SARate);
			Assert.Contains("\"Left bundle branch block\"", Sim.Do("screen"));
			Assert.Equal(0, Player.ExceptionCount);
		}

		// the parameter panel (TutoGuiPar.paramWF) in the EP view.
		[Fact]
		public void TheParameterPanelSetsTheRatesAndTheAVConduction()
		{
			Sim.Start();
			Sim.LogIn();
			Global glo = Sim.Glo;
			Click("Clinical electrophysiology");
			Sim.Do("frames 5");     // the EP view lays its panels out
			Click("Parameters");
			ClickOnRow("Rate (bpm)", "minusIcon");
			Assert.Equal(65f, glo.SARate);
			// the His bundle fires every 923 ms instead of 857
			Assert.InRange(Cycle(() => Sim.Get<LoadCT>("/Fiber/CT").aT[0], 2), 915, 930);
			for (int i = 0; i < 12; i++) ClickOnRow("Rate (bpm)", "minusIcon");
			Assert.Equal(glo.SARateMin, glo.SARate);
			ClickOnRow("Rate (bpm)", "");
			Assert.Equal(glo.SARateDef, glo.SARate);
			ClickOnRow("Action potential duration (ms)", "plusIcon");
			Assert.Equal(glo.APDepiDef[3] + 10f, glo.APDepi[3]);
			ClickOnRow("Conduction velocity (m/s)", "minusIcon");
			Assert.Equal(0.19f, glo.avCV, 3);
			Click("Retrograde conduction off");
			Assert.True(glo.AVretroF);

			// AV conduction off: the atria go on at the sinus rate, the ventricles at the Purkinje
			// escape rhythm
			Click("AV conducted");
			Assert.True(glo.avBlockF && glo.escRhyPur);
			LoadA lfA = Sim.Get<LoadA>("/Fiber/A");
			LoadV lfV = Sim.Get<LoadV>("/Fiber/V");
			int[] n = Activations(600, () => lfA.aT[3000], () => lfV.aT[5000]);
			Assert.True(n[0] >= 3 && n[1] <= 2, "atria " + n[0] + ", ventricles " + n[1]);
			Assert.Equal(0, Player.ExceptionCount);
		}

		// a drug button (TutoGui.PHAsimMenu) gives the drug; Tuto0.Update takes it back when
		// it wears off.
		[Fact]
		public void ADrugChangesItsParametersUntilItWearsOff()
		{
			Sim.Start();
			Sim.LogIn();
			Global glo = Sim.Glo;
			float cv = glo.CV[3];
			Click("Close");
			Click("Pharmacology");
			Click("Adenosine");
			Assert.True(glo.adenosineF);
			Assert.Equal(glo.adenosineCVtarget, glo.CV[3]);
			Assert.Contains("\"adenosineIcon_on\"", Sim.Do("screen"));
			// the AV node blocks: the ventricles stop
			LoadV lfV = Sim.Get<LoadV>("/Fiber/V");
			Assert.InRange(Activations(600, () => lfV.aT[5000])[0], 0, 2);
			Sim.Until(() => !glo.adenosineF, 300);
			Assert.Equal(cv, glo.CV[3]);
			Sim.Do("frames 1");
			Assert.Contains("\"adenosineIcon\"", Sim.Do("screen"));

			// verapamil's own reset button takes the drug back and switches the drug's button off
			Click("Verapamil");
			Assert.Equal(45f, glo.SARate);
			Click("Reset");
			Assert.Equal(glo.SARateDef, glo.SARate);
			Assert.False(glo.verapamilGuiF);
			Assert.Equal(0, Player.ExceptionCount);
		}

		// the base editor (TutoGuiEdit, edition 1 on the desktop) exports the base case to the
		// server, and exporting case 0 makes its parameters the defaults (DefaultParams.setDefaults);
		// the import brings the case back from the server.
		[Fact]
		public void TheEditorExportsTheBaseCaseAndImportsItBack()
		{
			using (WebStandIn web = new WebStandIn())
			{
				Sim.Start();
				Sim.LogIn();
				web.On();
				Global glo = Sim.Glo;
				Click("editIcon");
				Click("EP");
				ClickOnRow("SA Rate (bpm)", "plusIcon");
				Assert.Equal(71f, glo.SARate);
				Click("exportIcon");
				Click("Upload to server");
				Sim.Until(() => glo.SARateDef == 71f, 2000);
				Assert.Equal(70f, glo.SARateDef2);
				Assert.True(SpinWait.SpinUntil(() => web.Requests().Contains("POST /patho.example/cgi-bin/patho_upload.pl 200"), 10000));
				Assert.Contains("&p_3=71&", File.ReadLines(web.Log).Last(l => l.Contains("patho_upload")));

				// the action potential panel (AP) exports the ventricular curve
				Click("ECG panel");
				Click("Action potentials");
				Sim.Do("frames 5");
				Sim.Do("click Export");
				float[] apV = (float[])Sim.Get<LoadAP>("/Fiber/cell").apV.Clone();
				Assert.True(web.Posted("/apdata.example/cgi-bin/ap_upload.pl", "apN=" + apV.Length));

				// the stand-in stored the posted case and curve where the import reads them
				ClickOnRow("SA Rate (bpm)", "minusIcon");
				ClickOnRow("SA Rate (bpm)", "minusIcon");
				Click("importIcon");
				Click("Download from server");
				Sim.Until(() => glo.SARate == 71f, 2000);
				Sim.Do("frames 1");
				Assert.Contains("GET /patho.example/cgi-data/p/patho_0_N.txt 200", web.Requests());
				Assert.False(glo.failPathoDownload);
				Sim.Until(() => web.Requests().Contains("GET /apdata.example/cgi-data/cell/patho_0_N_ap_V.txt 200"), 100);
				Sim.Do("frames 5");
				Assert.Equal(apV, Sim.Get<LoadAP>("/Fiber/cell").apV);
				Assert.Equal(71f, glo.SARateDef2);
				Assert.Equal(0, Player.ExceptionCount);
			}
		}

		/// <summary>
		/// Runs frames until the cell's activation time (aT) has stepped on n times, and returns the
		/// last step: its cycle. A step back (the time reset of a load or a new layout) is not counted.
		/// </summary>
		static int Cycle(Func<int> aT, int n)
		{
			int last = 0, d = 0;
			for (int i = 0; i < 1000 && n > 0; i++)
			{
				Player.Frames(1);
				int a = aT();
				if (a == 0 || a == last) continue;
				if (a > last && last > 0) { d = a - last; n--; }
				last = a;
			}
			Assert.Equal(0, n);
			return d;
		}

		/// <summary>Runs frames and counts the activation times that each cell shows.</summary>
		static int[] Activations(int frames, params Func<int>[] aT)
		{
			int[] n = new int[aT.Length], last = new int[aT.Length];
			for (int i = 0; i < frames; i++)
			{
				Player.Frames(1);
				for (int k = 0; k < aT.Length; k++)
				{
					int a = aT[k]();
					if (a > 0 && a != last[k]) n[k]++;
					if (a > 0) last[k] = a;
				}
			}
			return n;
		}

		/// <summary>Clicks the control with this text or tooltip.</summary>
		static void Click(string text)
		{
			string[] screen = Screen();
			Click(screen.First(l => !l.StartsWith("Label") && !l.StartsWith("Box") && l.Contains("\"" + text + "\"")), screen);
		}

		/// <summary>Clicks the control with this text (any, if empty) on the row of the labelled one.</summary>
		static void ClickOnRow(string label, string text)
		{
			string[] screen = Screen();
			string row = screen.First(l => l.Contains("\"" + label + "\""));
			Click(text == "" ? row : screen.First(l => l.Contains("\"" + text + "\"") && Sim.Rect(l)[1] == Sim.Rect(row)[1]), screen);
		}

		static string[] Screen() => Sim.Do("screen").Split('\n').Where(l => l.Contains('[')).ToArray();

		/// <summary>
		/// Clicks a point of the control that no other window covers: the tooltip window
		/// (TutoGui.toolTip) stays where the pointer was until the next repaint.
		/// </summary>
		static void Click(string control, string[] screen)
		{
			float[] r = Sim.Rect(control);
			List<float[]> others = screen.Where(l => l.StartsWith("Window")).Select(Sim.Rect)
				.Where(w => r[0] < w[0] || r[1] < w[1] || r[0] + r[2] > w[0] + w[2] || r[1] + r[3] > w[1] + w[3]).ToList();
			foreach (float fy in new[] { .5f, .15f, .85f })
				foreach (float fx in new[] { .5f, .15f, .85f })
				{
					float x = r[0] + fx * r[2], y = r[1] + fy * r[3];
					if (others.Any(w => x >= w[0] && x < w[0] + w[2] && y >= w[1] && y < w[1] + w[3])) continue;
					Sim.Do(FormattableString.Invariant($"click {x} {y}"));
					return;
				}
			Assert.Fail("covered: " + control);
		}


	}
}
