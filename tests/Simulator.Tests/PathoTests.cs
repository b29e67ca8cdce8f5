using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Simulator.Tests
{
	/// <summary>
	/// Parameters, pathology cases and drugs (issue 11). The pathology menu, the drug buttons, the
	/// parameter panel and the base editor are offered only to editions that a login reaches, and the
	/// servers' stand-in refuses every login: each test starts where the program stands (behind the
	/// login notice, the clock at rest) and raises the request that the locked control raises.
	/// </summary>
	public class PathoTests
	{
		// Job 2: a pick in the pathology menu (TutoGui.EPsimMenu) sets pathoId, resetOnLoad and
		// loadLocalPatho; with the combination icon on, comboPathoId and loadCummulative.
		[Fact]
		public void ChoosingACaseLoadsItsFileAndACombinationAddsTheSecond()
		{
			Sim.Start();
			Sim.Until(() => Sim.Glo.go);
			Global glo = Sim.Glo;
			float cycle = glo.SAcycleDur;
			glo.pathoId = 12;
			glo.resetOnLoad = true;
			glo.loadLocalPatho = true;
			Sim.Until(() => glo.pathoLoaded, 50);
			// p/patho_12_ST.txt: a sinus rate of 120 per minute, so the sinus cycle is 500 ms
			Assert.False(glo.failPathoLocalLoad);
			Assert.Equal("ST", ((ArrayList)glo.state[12])[1]);
			Assert.Equal(120f, glo.SARate);
			Assert.Equal(500f, glo.SAcycleDur);
			Assert.True(glo.SAcycleDur < cycle);

			// LBBB on top: its bundle block and its ablation lines are added, the faster rate stays
			glo.pathoSelectF2 = true;
			glo.comboPathoId = 1;
			glo.loadCummulative = true;
			Sim.Do("frames 5");
			Assert.True(glo.bbbF);
			Assert.True(glo.comboABLF);
			Assert.False(glo.failABLLocalLoad);
			Assert.Equal(120f, glo.SARate);
			Assert.Equal(0, Player.ExceptionCount);
		}

		// Job 4 and the defaults of job 2: the base editor's export (TutoGuiEdit: uploadPathoWWW)
		// posts the live parameters and, for the base case 0, makes them the defaults
		// (DefaultParams.setDefaults); the file's old default then maps to the new one on import.
		[Fact]
		public void ExportingTheBaseCasePostsItAndRefreshesTheDefaults()
		{
			using (WebStandIn web = new WebStandIn())
			{
				try
				{
					Sim.Start();
					Sim.Until(() => Sim.Glo.go);
					Global glo = Sim.Glo;
					glo.pathoId = 0;
					glo.SARate = 80f;
					glo.uploadPathoWWW = true;
					Sim.Until(() => glo.SARateDef == 80f, 100);
					Assert.Equal(70f, glo.SARateDef2);
					Assert.True(SpinWait.SpinUntil(() => web.Lines().Contains("POST /patho.example/cgi-bin/patho_upload.pl 200"), 10000));
					Assert.Contains("&p_3=80&", File.ReadLines(web.Log).Last(l => l.Contains("patho_upload")));

					// import from the server: the stand-in has no case file, so the local set loads,
					// which is the one the export cached in slot 0
					glo.SARate = 60f;
					glo.resetOnLoad = true;
					glo.downloadPathoWWW = true;
					Sim.Until(() => glo.failPathoDownload && glo.SARate == 80f, 100);
					Sim.Do("frames 1");
					Assert.Equal(80f, glo.SARateDef2);
					Assert.Equal(0, Player.ExceptionCount);
				}
				finally
				{
					Environment.SetEnvironmentVariable("WEB_HOST", null);
				}
			}
		}

		// Job 3: a drug button stores the parameters and gives the drug (TutoGui.PHAsimMenu);
		// Tuto0.Update gives them back when the drug wears off. The clock stands behind the login
		// notice, so the test moves it on.
		[Fact]
		public void ADrugChangesItsParametersUntilItWearsOff()
		{
			Sim.Start();
			Sim.Until(() => Sim.Glo.go);
			Global glo = Sim.Glo;
			TutoGuiPar par = Sim.Get<TutoGuiPar>("/Tuto");
			float apd = glo.APDepi[3], cycle = glo.SAcycleDur;

			glo.verapamilGuiF = true;
			par.storeVerapamilParams();
			par.adminVerapamil();
			// 5 steps of 5 per minute off the sinus rate, 5 of 20 ms on the AV node's APD
			Assert.Equal(45f, glo.SARate);
			Assert.Equal(apd + 100f, glo.APDepi[3]);
			Assert.True(glo.SAcycleDur > cycle);
			Sim.Do("frames 2");
			Assert.True(glo.verapamilF);

			glo.T = glo.verapamilST + glo.verapamilN * glo.verapamilDUR + glo.dT;
			Sim.Do("frames 1");
			Assert.False(glo.verapamilF);
			Assert.False(glo.verapamilGuiF);
			Assert.Equal(70f, glo.SARate);
			Assert.Equal(apd, glo.APDepi[3]);
			Assert.Equal(cycle, glo.SAcycleDur);

			// adenosine blocks the AV node (its CV clamped at the floor) for adenosineDUR
			float cv = glo.CV[3];
			glo.adenosineGuiF = true;
			par.storeAdenosineParams();
			par.adminAdenosine();
			Assert.True(glo.CV[3] < cv);
			glo.T += glo.adenosineDUR + glo.dT;
			Sim.Do("frames 1");
			Assert.False(glo.adenosineGuiF);
			Assert.Equal(cv, glo.CV[3]);
			Assert.Equal(0, Player.ExceptionCount);
		}

		/// <summary>The servers' stand-in on a free loopback port, with WEB_HOST pointing at it.</summary>
		sealed class WebStandIn : IDisposable
		{
			readonly Process server;
			readonly List<string> lines = new List<string>();
			public readonly string Log;

			public WebStandIn()
			{
				string root = AppContext.BaseDirectory;
				while (!File.Exists(Path.Combine(root, "stubs", "server", "Server.csproj")))
					root = Path.GetDirectoryName(Path.TrimEndingDirectorySeparator(root));
				Log = Path.Combine(root, "stubs", "server", "posted.log");
				TcpListener free = new TcpListener(IPAddress.Loopback, 0);
				free.Start();
				int port = ((IPEndPoint)free.LocalEndpoint).Port;
				free.Stop();
				ProcessStartInfo psi = new ProcessStartInfo("dotnet", "run --project \"" + Path.Combine(root, "stubs", "server") + "\" -- " + port);
				psi.RedirectStandardOutput = true;
				server = Process.Start(psi);
				ManualResetEventSlim ready = new ManualResetEventSlim();
				server.OutputDataReceived += (s, e) => {
					if (e.Data == null) return;
					lock (lines) lines.Add(e.Data);
					if (e.Data.StartsWith("serving")) ready.Set();
				};
				server.BeginOutputReadLine();
				Assert.True(ready.Wait(120000), "the servers' stand-in did not start");
				Environment.SetEnvironmentVariable("WEB_HOST", "http://127.0.0.1:" + port);
			}

			public string[] Lines() { lock (lines) return lines.ToArray(); }

			public void Dispose()
			{
				Environment.SetEnvironmentVariable("WEB_HOST", null);
				server.Kill(true);
				server.WaitForExit();
			}
		}
	}
}
