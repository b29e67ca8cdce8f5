using System;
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
	/// <summary>The start per edition, the settings, language, login, licence and notices (issue 16).</summary>
	public class SettingsTests : IClassFixture<SettingsTests.WebStandIn>
	{
		readonly WebStandIn www;

		public SettingsTests(WebStandIn www) { this.www = www; }

		const string Motd = "Message of the day: welcome.\\n\\n\\nClick to continue.";

		/// <summary>Clicks into the first text field on the screen, as the user does before typing.</summary>
		static void ClickTextField()
		{
			string line = Sim.Do("screen").Split('\n').First(l => l.StartsWith("TextField"));
			float[] r = line.Substring(line.IndexOf('[') + 1, line.IndexOf(']') - line.IndexOf('[') - 1).Split(' ')
				.Select(v => float.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
			Sim.Do(FormattableString.Invariant($"click {r[0] + r[2] / 2} {r[1] + r[3] / 2}"));
		}

		// J1: each edition sets its name and version as Startup says and stops at its own screen
		[Theory]
		[InlineData("LinuxPlayer", "", 3, "Base User", 4.24f, "Welcome Base User")]
		[InlineData("WindowsPlayer", "", 3, "WINDOWS User", 4.24f, "Welcome WINDOWS User")]
		[InlineData("OSXPlayer", "", 3, "macOS User", 4.24f, "Welcome macOS User")]
		[InlineData("WebGLPlayer", "https://webgl-host.example/epi/?lid=3", 3, "WebGL User", 4.24f, "Welcome WebGL User")]
		[InlineData("WebGLPlayer", "https://webgl-host.example/fd/", 15, "FreeDemo User", 4.24f, "connected to the internet")]
		[InlineData("WebGLPlayer", "https://webgl-host.example/talteren/", 15, "DistributorA User", 4.24f, "connected to the internet")]
		[InlineData("WebGLPlayer", "https://webgl-host.example/zalbefen/", 15, "DistributorB User", 4.24f, "connected to the internet")]
		[InlineData("WebGLPlayer", "https://webgl-host.example/melvaria/epg2/", 17, "WebGL vEPG", 2f, "guide has expired")]
		[InlineData("WebGLPlayer", "https://webgl-host.example/melvaria/csp/", 18, "WebGL vCSP", 1f, "guide has expired")]
		[InlineData("IPhonePlayer", "", 17, "iOS vEPG", 2f, "guide has expired")]
		[InlineData("Android", "", 17, "Android vEPG", 2f, "guide has expired")]
		[InlineData("WebGLPlayer", "https://elsewhere.example/epi/", 0, "", 0f, "unlicensed web page")]
		public void EditionStartsWithItsNameVersionAndScreen(string platform, string url, int product, string name, float version, string shown)
		{
			Sim.Start(new[] { "--platform", platform, "--url", url }, 150);
			// a page at any other address is stopped before the start
			Assert.Equal(product != 0, Sim.Glo.go);
			Assert.Equal(product, Sim.Glo.productTag);
			Assert.Equal(name, Sim.Glo.userName);
			Assert.Equal(version, Sim.Glo.version);
			Assert.Contains(shown, Sim.Do("screen"));
			Assert.Equal(0, Player.ExceptionCount);
			if (platform != "WebGLPlayer" || product == 0) return;
			Assert.Equal(url.Contains("?lid=3") ? 3 : 0, Sim.Glo.tutoLevelIDfromURL);
			// the page's call when the browser leaves full screen
			Sim.Do("send /WebWindow resetScreen 1");
			Sim.Do("frames 2");
			Assert.True(Sim.Glo.fullScreenAppF);
			Assert.False(Sim.Glo.resetScreen);
			Assert.Equal(FullScreenMode.FullScreenWindow, Screen.fullScreenMode);
		}

		// J2: behind the login screen the top bar's settings are drawn inert; nothing toggles
		[Fact]
		public void SettingsAndTopBarStayLockedBehindTheLoginScreen()
		{
			Sim.Start(new[] { "--platform", "WindowsPlayer" }, 60);
			foreach (string c in new[] { "fsIcon_g", "dualScreenIcon_g", "Main menu" })
				Assert.StartsWith("clicked", Sim.Do("click " + c));
			Global glo = Sim.Glo;
			Assert.True(glo.blockGUIF && glo.starterSplashF);
			Assert.False(glo.fullScreenAppF || glo.dualScreenF || glo.mainMenuF || glo.purchaseNoticePROF || glo.toolF);
			// offline, the language button is not drawn at all
			Assert.DoesNotContain("tip \"Language\"", Sim.Do("screen"));
			Assert.Equal(0, Player.ExceptionCount);
		}

		// J3: English from the local texts offline; German from the servers' stand-in, and the notice speaks German
		[Fact]
		public void LanguageIsEnglishOfflineAndGermanFromTheServer()
		{
			string[] web = { "--platform", "WebGLPlayer", "--url", "https://webgl-host.example/fd/", "--language", "German" };
			using (www.On())
			{
				Sim.Start(web);
				Sim.Until(() => Sim.Glo.go, 500);
				Sim.Do("frames 5");
				Assert.Equal(2, Sim.Glo.languageId);
				Assert.Contains("Es besteht nur limitiert Zugriff auf die Inhalte", Sim.Do("screen"));
				Assert.Contains("GET /texts.example/epicardio_gui_de.txt 200", www.Requests());
				Assert.Equal(0, Player.ExceptionCount);
			}
			Sim.Start(web.Take(4).ToArray(), 20);
			Assert.Equal(0, Sim.Glo.languageId);
			Assert.Contains("Please make sure you are connected to the internet", Sim.Do("screen"));
		}

		// J4: the licence server refuses its lists, so a typed name is not let in
		[Fact]
		public void LoginWithANameIsRefused()
		{
			using (www.On())
			{
				Sim.Start(null, 5);
				Sim.Until(() => Sim.Glo.motdNoticeF && Sim.Glo.sulError, 500);
				Sim.Do("click " + Motd);
				Sim.Do("click Login");
				ClickTextField();
				Sim.Do("type somebody");
				Sim.Do("key Return");
				Sim.Do("frames 20");
				Assert.Equal("somebody", Sim.Glo.userLogin);
				Assert.False(Sim.Glo.loggedinF || Sim.Glo.loadedAllUserLicences || Sim.Glo.ipPassF);
				Assert.Equal(3, Sim.Glo.productTag);
				Assert.Contains("Please make sure you are connected to the internet", Sim.Do("screen"));
				Assert.Contains("GET /licence-server.example/cgi-data/l/valrenor_sul.txt 403", www.Requests());
				Assert.Equal(0, Player.ExceptionCount);
			}
		}

		// the standalone names skip the wait for the lists, find no licence (-3) and stay behind the offline notice
		[Fact]
		public void StandaloneNameIsCheckedAndRefused()
		{
			Sim.Start(null, 20);
			Sim.Do("click Login");
			ClickTextField();
			Sim.Do("type standalone_user_1");
			Sim.Do("key Return");
			Sim.Do("frames 20");
			Assert.Equal(-3, Sim.Glo.productTag);
			Assert.False(Sim.Glo.loggedinF);
			// only the demo logins and the free editions may close it
			Sim.Do("click Please make sure you are connected to the internet and restart the app");
			Assert.True(Sim.Glo.noInternetNoticeF && Sim.Glo.blockGUIF);
			Assert.False(Sim.Glo.allowStandaloneF);
			Assert.Equal(0, Player.ExceptionCount);
		}

		// J6: the message of the day comes from the servers' stand-in; the version file holds the installed one
		[Fact]
		public void MessageOfTheDayShowsAndClosesOnAClick()
		{
			using (www.On())
			{
				Sim.Start(null, 5);
				Sim.Until(() => Sim.Glo.motdNoticeF, 500);
				Assert.StartsWith("clicked", Sim.Do("click " + Motd));
				Sim.Do("frames 2");
				Assert.False(Sim.Glo.motdNoticeF || Sim.Glo.versionNoticeF);
				Assert.Contains("Welcome Base User", Sim.Do("screen"));
				Assert.Contains("GET /updates.example/version.txt 200", www.Requests());
				Assert.Equal(0, Player.ExceptionCount);
			}
		}

		// J7: quitting shows the quit notice first and posts the usage report (refused by the licence server)
		[Fact]
		public void QuitShowsTheQuitNoticeThenQuits()
		{
			using (www.On())
			{
				Sim.Start(null, 20);
				// the player's window is closed, as the user does; the first time the user cancels
				Application.Quit();
				Sim.Do("frames 1");
				Assert.Contains("Do you want to quit?", Sim.Do("screen"));
				Sim.Until(() => !Sim.Glo.quitUploadStartF, 500);
				Sim.Do("click Click to continue.");
				Assert.False(Sim.Glo.quitNoticeF || Sim.Glo.quitF);
				Assert.Contains("Welcome Base User", Sim.Do("screen"));
				Application.Quit();
				Sim.Do("frames 1");
				Assert.True(Sim.Glo.quitNoticeF);
				Sim.Until(() => !Sim.Glo.quitUploadStartF, 500);
				Assert.Contains("POST /licence-server.example/cgi-bin/valrenor_user_log.pl 403", www.Requests());
				Sim.Do("click Quit");
				Assert.True(Sim.Glo.quitF);
				float t = Time.time;
				Sim.Do("frames 5");
				Assert.Equal(t, Time.time);
				Assert.Equal(0, Player.ExceptionCount);
			}
		}

		// J7: the web edition reports usage every 300 s; edition 15 ends its trial after 900 s (the offline notice stays on top)
		[Fact]
		public void WebEditionReportsUsageEvery300sAndEndsTheTrial()
		{
			using (www.On())
			{
				Sim.Start(new[] { "--platform", "WebGLPlayer", "--url", "https://webgl-host.example/fd/" }, 5);
				// one second a frame, once the web edition has set its own frame rate
				Time.captureFramerate = 1;
				Sim.Until(() => Sim.Glo.tFRinitF, 100);
				Time.captureFramerate = 1;
				Func<int, bool> posted = n => SpinWait.SpinUntil(() => www.Requests().Count(r => r == "POST /licence-server.example/cgi-bin/valrenor_user_log.pl 403") == n, 10000);
				// at the login of the free demo, then at 0, 300 and 600 s
				Sim.Do("frames 880");
				Assert.True(posted(4));
				Assert.True(Sim.Glo.uploadOnceTrial);
				// at 900 s, and at the end of the trial
				Sim.Do("frames 30");
				Assert.True(posted(6));
				Assert.False(Sim.Glo.uploadOnceTrial);
				// the offline notice, raised by the refused lists, stays on top of the trial notice
				Assert.True(Sim.Glo.blockGUIF);
				Assert.Contains("connected to the internet", Sim.Do("screen"));
				Assert.Equal(0, Player.ExceptionCount);
			}
		}

		/// <summary>The servers' stand-in on a free loopback port; On() points WEB_HOST at it until disposed.</summary>
		public sealed class WebStandIn : IDisposable
		{
			readonly Process server;
			readonly List<string> log = new List<string>();
			readonly string host;
			int mark;

			public WebStandIn()
			{
				string root = AppContext.BaseDirectory;
				while (!File.Exists(Path.Combine(root, "stubs", "server", "Server.csproj")))
					root = Path.GetDirectoryName(Path.TrimEndingDirectorySeparator(root));
				TcpListener free = new TcpListener(IPAddress.Loopback, 0);
				free.Start();
				int port = ((IPEndPoint)free.LocalEndpoint).Port;
				free.Stop();
				host = "http://127.0.0.1:" + port;
				ProcessStartInfo psi = new ProcessStartInfo("dotnet", "run --project \"" + Path.Combine(root, "stubs", "server") + "\" -- " + port);
				psi.RedirectStandardOutput = true;
				server = Process.Start(psi);
				ManualResetEventSlim ready = new ManualResetEventSlim();
				server.OutputDataReceived += (s, e) => {
					if (e.Data == null) return;
					lock (log) log.Add(e.Data);
					if (e.Data.StartsWith("serving")) ready.Set();
				};
				server.BeginOutputReadLine();
				Assert.True(ready.Wait(120000), "the servers' stand-in did not start");
			}

			public IDisposable On()
			{
				lock (log) mark = log.Count;
				Environment.SetEnvironmentVariable("WEB_HOST", host);
				return new Off();
			}

			/// <summary>The requests served since On().</summary>
			public string[] Requests() { lock (log) return log.Skip(mark).ToArray(); }

			public void Dispose()
			{
				server.Kill(true);
				server.WaitForExit();
			}

			sealed class Off : IDisposable
			{
				public void Dispose() { Environment.SetEnvironmentVariable("WEB_HOST", null); }
			}
		}
	}
}
