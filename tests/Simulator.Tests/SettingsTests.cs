using System;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Simulator.Tests
{
	/// <summary>The start per edition, the settings, language, login, licence and notices.</summary>
	public class SettingsTests : IClassFixture<WebStandIn>, IDisposable
	{
		readonly WebStandIn www;

		public SettingsTests(WebStandIn www) { this.www = www; }

		// every test ends offline
		public void Dispose() => Environment.SetEnvironmentVariable("WEB_HOST", null);

		// points the engine at the servers' stand-in
		void Online()
		{
			www.Mark();
			Environment.SetEnvironmentVariable("WEB_HOST", www.Host);
		}

		const string Motd = "Message of the day: welcome.\\n\\n\\nClick to continue.";
		const string Web = "WebGLPlayer", Host = "https://webgl-host.example/", Offline = "connected to the internet", Expired = "guide has expired";
		const string Refused = "POST /licence-server.example/cgi-bin/valrenor_user_log.pl 403";

		// the screen's lines of one kind of control that hold the text
		static string[] Lines(string kind, string text = "") =>
			Sim.Do("screen").Split('\n').Where(l => l.StartsWith(kind) && l.Contains(text)).ToArray();

		// waits until the stand-in has logged the request n times
		bool Served(string line, int n = 1) => SpinWait.SpinUntil(() => www.Requests().Count(r => r == line) == n, 10000);

		// online: logs in once the lists are refused and the message of the day is closed
		static void LogInOnline()
		{
			Global g = Sim.Glo;
			Sim.Until(() => g.sulError && g.mulError && g.tulError && g.bulError && g.ipError && g.motdNoticeF, 500);
			Sim.Do("frames 10");
			Sim.Do("click " + Motd);
			Sim.LogIn();
		}

		// each edition sets its name and version as Startup says and stops at its own gate
		[Theory]
		[InlineData("LinuxPlayer", "", 3, "Base User", "Welcome Base User")]
		[InlineData("WindowsPlayer", "", 3, "WINDOWS User", "Welcome WINDOWS User")]
		[InlineData("OSXPlayer", "", 3, "macOS User", "Welcome macOS User")]
		[InlineData(Web, Host + "epi/?lid=3", 3, "WebGL User", "Welcome WebGL User")]
		[InlineData(Web, Host + "epi/?lid=3&ref=mail", 3, "WebGL User", "Welcome WebGL User")]
		[InlineData(Web, Host + "fd/", 15, "FreeDemo User", Offline)]
		[InlineData(Web, Host + "talteren/", 15, "DistributorA User", Offline)]
		[InlineData(Web, Host + "zalbefen/", 15, "DistributorB User", Offline)]
		[InlineData(Web, Host + "melvaria/epg2/", 17, "WebGL vEPG", Expired)]
		[InlineData(Web, Host + "melvaria/csp/", 18, "WebGL vCSP", Expired)]
		[InlineData("IPhonePlayer", "", 17, "iOS vEPG", Expired)]
		[InlineData("Android", "", 17, "Android vEPG", Expired)]
		[InlineData(Web, "https://elsewhere.example/epi/", 0, "", "unlicensed web page")]
		public void EditionStartsWithItsNameVersionAndScreen(string platform, string url, int product, string name, string shown)
		{
			Sim.Start(new[] { "--platform", platform, "--url", url }, 60);
			// a page at any other address is stopped before the start
			Assert.Equal(product != 0, Sim.Glo.go);
			Assert.Equal(product, Sim.Glo.productTag);
			Assert.Equal(name, Sim.Glo.userName);
			Assert.Equal(product == 17 ? 2f : product == 18 ? 1f : product == 0 ? 0f : 4.24f, Sim.Glo.version);
			Assert.Contains(shown, Sim.Do("screen"));
			Assert.Equal(0, Player.ExceptionCount);
			if (platform != Web || product == 0) return;
			Assert.Equal(url.Contains("?lid=3") ? 3 : 0, Sim.Glo.tutoLevelIDfromURL);
			// the page's call when the browser leaves full screen
			Sim.Do("send /WebWindow resetScreen 1");
			Sim.Do("frames 2");
			Assert.True(Sim.Glo.fullScreenAppF);
			Assert.Equal(FullScreenMode.FullScreenWindow, Screen.fullScreenMode);
		}

		// each button of the settings column and the top bar toggles its setting; the screen follows
		[Fact]
		public void SettingsColumnAndTopBarToggle()
		{
			Sim.Start(new[] { "--platform", "WindowsPlayer" }, 5);
			Sim.LogIn();
			Global g = Sim.Glo;
			Sim.Do("click Settings");
			var toggles = new (string tip, Func<bool> on)[] {
				("Sound", () => g.sounds), ("Background colour", () => g.brightF), ("Clock", () => g.timeReportF),
				("Index pointers", () => g.indexF), ("Automatic camera", () => g.autoCamF), ("Set camera", () => g.setCamF),
				("Tooltips", () => g.toolTipF), ("Run in background", () => Application.runInBackground),
				("Camera", () => g.snapshotInfoF), ("Camera", () => g.snapshotInfoF),
				("Full screen", () => g.fullScreenAppF), ("Full screen", () => g.fullScreenAppF), ("Dual screen", () => g.dualScreenF) };
			foreach (var t in toggles)
			{
				bool before = t.on();
				Assert.StartsWith("clicked", Sim.Do("click " + t.tip));
				Sim.Do("frames 2");
				Assert.NotEqual(before, t.on());
			}
			Assert.Contains("Duration 00 : 00", Sim.Do("screen"));
			Assert.Equal(FullScreenMode.Windowed, Screen.fullScreenMode);
			float z = g.bgndHSV.z;
			Sim.Do("click plusIcon");
			Assert.Equal(z + 0.1f, g.bgndHSV.z, 3);
			Sim.Do("click Main menu");
			Sim.Do("click About");
			Sim.ClickAt(Lines("Button", "Simulator v4.24")[0]);
			Assert.False(g.aboutF || g.blockGUIF);
			Assert.Equal(0, Player.ExceptionCount);
		}

		// English from the local texts; the picker loads German from the servers' stand-in
		[Fact]
		public void LanguagePickerLoadsGermanFromTheServer()
		{
			Online();
			Sim.Start(null, 5);
			LogInOnline();
			Assert.Equal(0, Sim.Glo.languageId);
			Sim.Do("click Language");
			Sim.Do("click de");
			Sim.Until(() => Sim.Glo.languageId == 2 && !Sim.Glo.updateAfterLanguageF, 300);
			Assert.Single(Lines("Button", "\"de\" tip \"Sprache\""));
			Assert.True(Served("GET /texts.example/epicardio_gui_de.txt 200"));
			Assert.True(Served("GET /texts.example/epicardio_text_de_2.txt 200"));
			Assert.Equal(0, Player.ExceptionCount);
		}

		// a player set to German loads the servers' German texts at the start: the
		// message of the day's notice and the main-menu tooltip show in German
		[Fact]
		public void GermanPlayerShowsGermanLabels()
		{
			Online();
			Sim.Start(new[] { "--language", "German" }, 5);
			Sim.Until(() => Sim.Glo.go && Sim.Glo.motdNoticeF, 500);
			Assert.Equal(2, Sim.Glo.languageId);
			Assert.True(Served("GET /texts.example/epicardio_gui_de.txt 200"));
			Sim.Do("frames 5");
			string s = Sim.Do("screen");
			Assert.Contains("tip \"Hauptmenü\"", s);
			Assert.Contains("Klicken, um fortzufahren.\"", s);
			Assert.Equal(0, Player.ExceptionCount);
		}

		// the refused lists keep a typed name out; a standalone name is checked (no licence: -3); only the free
		// editions may close the offline notice
		[Fact]
		public void LoginWithANameIsRefused()
		{
			Online();
			Sim.Start(null, 5);
			Sim.Until(() => Sim.Glo.motdNoticeF && Sim.Glo.sulError, 500);
			Sim.Do("click " + Motd);
			foreach (string name in new[] { "somebody", "standalone_user_1" })
			{
				Sim.Do("click Login");
				Sim.ClickAt(Lines("TextField")[0]);
				Sim.Do("type " + name);
				Sim.Do("key Return");
				Sim.Do("frames 20");
				Assert.False(Sim.Glo.loggedinF || Sim.Glo.loadedAllUserLicences || Sim.Glo.ipPassF);
				Assert.Equal(name == "somebody" ? 3 : -3, Sim.Glo.productTag);
				Sim.Do("click Please make sure you are connected to the internet and restart the app");
				Assert.True(Sim.Glo.noInternetNoticeF && Sim.Glo.blockGUIF);
				Sim.Do("click closeIcon");
			}
			Assert.True(Served("GET /licence-server.example/cgi-data/l/valrenor_sul.txt 403"));
			Assert.Equal(0, Player.ExceptionCount);
		}

		// on a first access the EULA opens; Accept appears at the end of the text
		[Fact]
		public void EulaOpensOnFirstAccessAndIsAcceptedAtItsEnd()
		{
			Sim.Start(null, 5);
			// a login that passed on a device without a lock file yet
			Sim.Glo.firstAccess = true;
			Sim.LogIn();
			Sim.Do("frames 2");
			Assert.Single(Lines("Box", "END-USER LICENCE AGREEMENT (PART 1 OF 2)"));
			Assert.Empty(Lines("Button", "\"Accept\""));
			Assert.Equal("open URL https://eula-files.example/EULA.pdf", Sim.Do("click PDF").Split('\n')[0]);
			for (int i = 0; i < 8; i++) Sim.Do("drag 600 520 600 160");
			Sim.Do("click Accept");
			Assert.True(Sim.Glo.acceptLicence && Sim.Glo.tutoTextF);
			Assert.False(Sim.Glo.showLicence || Sim.Glo.blockGUIF);
			Assert.Equal(0, Player.ExceptionCount);
		}

		// the message of the day and the (installed) version number come from the servers' stand-in; the review
		// request opens the feedback form: a half-filled one is refused, a full one posted; a passed quiz of the
		// atrial fibrillation tutorial offers the CPD form; the licence server refuses both posts
		[Fact]
		public void MessageOfTheDayFeedbackAndCpd()
		{
			Online();
			Sim.Start(null, 5);
			Sim.Until(() => Sim.Glo.motdNoticeF, 500);
			Assert.Single(Lines("Button", Motd));
			Assert.True(Served("GET /updates.example/version.txt 200"));
			Assert.False(Sim.Glo.versionNoticeF);
			LogInOnline();
			for (int full = 0; full < 2; full++)
			{
				Sim.Do("click Main menu");
				Sim.Do("click Review");
				Sim.Do("click Please review this guide.");
				if (full == 1)
				{
					Sim.ClickAt(Lines("TextField")[0]);
					Sim.Do("type Clear and useful");
					foreach (string t in Lines("Toggle(off)", "Answer 1")) Sim.ClickAt(t);
				}
				Sim.Do("click Submit");
				Sim.Until(() => Sim.Glo.feedbackErrorNoticeF || Sim.Glo.feedbackUploadErrorNoticeF, 200);
				Assert.Equal(full == 0, Sim.Glo.feedbackErrorNoticeF);
				Sim.ClickAt(Lines("Button", "Click to continue.")[0]);
			}
			Assert.True(Served("POST /licence-server.example/cgi-bin/valrenor_fb.pl 403"));
			Assert.False(Sim.Glo.reviewedF);
			Sim.Do("click Main menu");
			foreach (string c in new[] { "Tutorials", "Supraventricular rhythms", "Atrial fibrillation (CPD)" }) Sim.Do("click " + c);
			Sim.ClickAt(Lines("Button", "Click to continue.")[0]);
			for (int i = 0; i < 40 && !Sim.Glo.tutoMCQf; i++) Sim.Do("click Next page");
			foreach (string answer in new[] { "Atrial fibrillation", "Supraventricular rhythms", "22" })
			{
				Sim.Do("click " + answer);
				Sim.Do("click Next page");
			}
			Sim.Do("click Submit");
			Sim.Do("click Claim CPD");
			string[] fields = Lines("TextField");
			for (int i = 0; i < 3; i++)
			{
				Sim.ClickAt(fields[i]);
				Sim.Do("type " + new[] { "Ann", "Lee", "ann@example.org" }[i]);
			}
			Sim.Do("click Submit");
			Sim.Until(() => Sim.Glo.cpdErrorNoticeF, 200);
			Assert.True(Served("GET /licence-server.example/cgi-data/u/cpd/ann@example.org_af 403"));
			Assert.True(Served("POST /licence-server.example/cgi-bin/valrenor_cpd.pl 403"));
			// the error notice hands back to the form
			Sim.ClickAt(Lines("Button", "Click to continue.")[0]);
			Assert.True(Sim.Glo.cpdGUIF && !Sim.Glo.submittedAF);
			Assert.Equal(0, Player.ExceptionCount);
		}

		// quitting shows the quit notice first and posts the usage report (refused by the licence server)
		[Fact]
		public void QuitShowsTheQuitNoticeThenQuits()
		{
			Online();
			Sim.Start(null, 20);
			// the console's quit closes the player's window, as the user does: the first time the user cancels, then quits
			foreach (string answer in new[] { "Click to continue.", "Quit" })
			{
				Sim.Do("quit");
				Sim.Do("frames 1");
				Assert.Contains("Do you want to quit?", Sim.Do("screen"));
				Sim.Until(() => !Sim.Glo.quitUploadStartF, 500);
				Sim.Do("click " + answer);
				Assert.Equal(answer == "Quit", Sim.Glo.quitF || Sim.Glo.quitNoticeF);
			}
			Assert.True(Served(Refused, 2));
			float t = Time.time;
			Sim.Do("frames 5");
			Assert.Equal(t, Time.time);
			Assert.Equal(0, Player.ExceptionCount);
		}

		// the web edition reports usage every 300 s (edition 15, at its gate; its trial ends at 900 s)
		[Fact]
		public void WebEditionReportsUsageEvery300s()
		{
			Online();
			Sim.Start(new[] { "--platform", Web, "--url", Host + "fd/" }, 5);
			// one second a frame, once the edition has set its own frame rate
			Time.captureFramerate = 1;
			Sim.Until(() => Sim.Glo.tFRinitF, 100);
			Time.captureFramerate = 1;
			// at the start of the free demo, then at 0, 300 and 600 s
			Sim.Do("frames 880");
			Assert.True(Served(Refused, 4));
			// at 900 s, and at the end of the trial
			Sim.Do("frames 30");
			Assert.True(Served(Refused, 6));
			Assert.False(Sim.Glo.uploadOnceTrial);
			Assert.Equal(0, Player.ExceptionCount);
		}

		// edition 3: the locked rows answer with the purchase notice; after 900 s the trial ends: the clock stops, only Quit
		[Fact]
		public void Edition3IsLockedAndItsTrialEnds()
		{
			Sim.Start(new[] { "--platform", "WindowsPlayer" }, 5);
			Sim.LogIn(3);
			Global g = Sim.Glo;
			foreach (string row in new[] { "Full screen", "ECG test" })
			{
				if (row == "ECG test") Sim.Do("click Main menu");
				Sim.Do("click " + row);
				Assert.True(g.purchaseNoticeF || g.purchaseNoticePROF);
				Assert.Equal("open URL https://vendor.example", Sim.Do("click Please purchase the full version to continue.").Split('\n')[0]);
				Sim.ClickAt(Lines("Button", "This feature is part of the full version")[0]);
				Assert.False(g.purchaseNoticeF || g.purchaseNoticePROF || g.blockGUIF || g.fullScreenAppF || g.ecgTestShowF);
			}
			Sim.Do("click Main menu");
			Time.captureFramerate = 1;
			Sim.Until(() => g.tFRinitF, 100);
			Time.captureFramerate = 1;
			Sim.Do("frames 900");
			Assert.Contains("The trial has ended.", Sim.Do("screen"));
			float t = g.T;
			Sim.Do("frames 20");
			Assert.Equal(t, g.T);
			Sim.Do("click The trial has ended.");
			Assert.True(g.quitF);
			Assert.Equal(3, g.productTag);
			Assert.Equal(0, Player.ExceptionCount);
		}

	}
}
