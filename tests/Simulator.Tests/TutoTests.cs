using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Simulator.Tests
{
	/// <summary>Tutorials, guides and the tutorial quiz, from the main screen behind the login.</summary>
	public class TutoTests : IClassFixture<WebStandIn>, IDisposable
	{
		readonly WebStandIn www;

		public TutoTests(WebStandIn www) { this.www = www; }

		public void Dispose() => Environment.SetEnvironmentVariable("WEB_HOST", null);

		// behind the login (offline, as Sim.LogIn expects), then online with the servers' stand-in
		void LogInOnline()
		{
			Sim.Start();
			Sim.LogIn();
			Environment.SetEnvironmentVariable("WEB_HOST", www.Host);
		}

		// the page step (actionPage): a level opened from the main menu pages with the arrow
		// keys and Next/Prev; the text, its prompts and the pointer marker follow, and a page change
		// clears the old page's marker.
		[Fact]
		public void ALevelFromTheMenuPagesWithNextPrevAndClearsTheOldMarker()
		{
			Sim.Start();
			Sim.LogIn();
			Global glo = Sim.Glo;
			Open("Anatomy and ECG basics", "ECG leads");
			Assert.Equal(3, glo.tutoLevelId);
			Assert.Contains("\"ECG leads, page 1 of 17. This page introduces the topic.\"", Sim.Do("screen"));
			for (int i = 0; i < 3; i++) Sim.Do("key RightArrow");
			Sim.Do("click Next page");
			Sim.Do("click Next page");
			// hovering a prompt row points at its target
			Sim.Do("click actboxa");
			Sim.Do("frames 2");
			string s = Sim.Do("screen");
			Assert.Contains("Label [1010 498 38 19] \"6/17\"", s);
			Assert.Contains("\"Follow the pointer 2 on page 6.\" tip \"actboxb\"", s);
			Assert.Contains("line \"\" 100 points", s);
			Sim.Do("click Previous page");
			s = Sim.Do("screen");
			Assert.Contains("\"5/17\"", s);
			Assert.Contains("\"ECG leads, page 5 of 17. The pointer marks the limb electrodes and the ECG.\"", s);
			Assert.Contains("\"Follow the pointer 1 on page 5.\" tip \"actboxa\"", s);
			Assert.DoesNotContain("line \"\" 100 points", s);
			Assert.Equal(0, glo.iActId);
			Assert.Equal(0, Player.ExceptionCount);
		}

		// The page step: a level's last pages are its quiz, one question a page; with the quiz off
		// (a setting with no control: Startup turns it on) they are dropped, and the last page
		// offers the level steps.
		[Fact]
		public void AQuizPageShowsItsQuestionAndIsDroppedWhenTheQuizIsOff()
		{
			Sim.Start();
			Sim.LogIn();
			Global glo = Sim.Glo;
			Open("Anatomy and ECG basics", "ECG leads");
			for (int i = 0; i < 14; i++) Sim.Do("key RightArrow");
			string s = Sim.Do("screen");
			Assert.Contains("\"15/17\"", s);
			Assert.Contains("\"Question 1: which tutorial does this quiz belong to?\"", s);
			Assert.Contains("Toggle(off) [828 267 402 38] \"ECG leads\"", s);

			glo.tutoMCQtestF = false;
			Open("Anatomy and ECG basics", "ECG leads");
			for (int i = 0; i < 14; i++) Sim.Do("key RightArrow");
			s = Sim.Do("screen");
			Assert.Contains("\"14/14\"", s);
			Assert.Contains("\"ECG leads, page 14 of 17.\"", s);
			Assert.DoesNotContain("Question", s);
			Assert.False(glo.tutoMCQf);
			// job 1: its last page steps to the next level and back
			Sim.Do("click Next level");
			Assert.Equal(4, glo.tutoLevelId);
			for (int i = 0; i < 30; i++) Sim.Do("key RightArrow");
			Sim.Do("click Previous level");
			Assert.Equal(3, glo.tutoLevelId);
			Assert.Contains("\"ECG leads, page 1 of 17. This page introduces the topic.\"", Sim.Do("screen"));
			Assert.Equal(0, Player.ExceptionCount);
		}

		// the quiz pages are answered one by one, Submit marks them, shows the score and posts it.
		[Fact]
		public void AnsweringTheQuizMarksItShowsTheScoreAndPostsIt()
		{
			LogInOnline();
			Open("Anatomy and ECG basics", "ECG leads");
			for (int i = 0; i < 14; i++) Sim.Do("key RightArrow");
			// right, wrong, right
			foreach (string answer in new[] { "ECG leads", "AV blocks and bradycardias" }) {
				Click("Toggle(off)", answer);
				Sim.Do("click Next page");
			}
			// Submit waits for the last answer
			Sim.Do("click Submit answers");
			Assert.False(Sim.Glo.tutoScoreNoticeF);
			Click("Toggle(off)", "3");
			Sim.Do("click Submit answers");
			Assert.True(www.Served("POST /tutorials.example/cgi-bin/tuto_quiz.pl 200"));
			Assert.Contains("\"Score\\n\\nTotal: 67 %", Sim.Do("screen"));
			Assert.EndsWith("&Tutorial=3&Score=67", File.ReadLines(www.Log).Last());
			Assert.True(Sim.Glo.tutoLevelComplete[3]);
			Assert.Equal(0, Player.ExceptionCount);
		}

		// Jobs 2 and 4: the EPG guide's chapter menu opens its pacer; Next waits for the page's
		// prompts: row A opens its image from the servers' stand-in, the femoral entry ticks row B.
		[Fact]
		public void TheEPGGuideGatesNextOnItsPromptsAndShowsThePageImage()
		{
			LogInOnline();
			Global glo = Sim.Glo;
			Open("Temporary pacing guide (EPG)");
			Assert.Equal(60, glo.tutoLevelId);
			Sim.Do("click Main menu");
			Click("Toggle(off)", "Single chamber");
			Assert.Contains("\"4/74\"", Sim.Do("screen"));
			Assert.True(glo.paPESepg);
			for (int i = 0; i < 6; i++) Sim.Do("click Next page");
			string s = Sim.Do("screen");
			Assert.Contains("\"9/74\"", s);
			Assert.Equal(2, s.Split('\n').Count(l => l.Contains("\"mdtActionIcon_e\"")));
			// the entry buttons sit on the veins: the camera has to reach the chapter's view first
			Sim.Do("frames 100");
			Sim.Do("click Femoral");
			Sim.Do("click Next page");
			Assert.Contains("\"9/74\"", Sim.Do("screen"));
			Sim.Do("click Follow the pointer 1 on page 9.");
			Sim.Until(() => glo.imgLoadedF, 50);
			Assert.True(www.Served("GET /img-files.example/melvaria/epg/mdtepg_img_1.png 200"));
			Assert.Contains("\"https://img-files.example/melvaria/epg/mdtepg_img_1.png\"", Sim.Do("screen"));
			// the image covers the page buttons until it is closed
			Click("Button", "closeIcon_y", last: true);
			Sim.Do("click Next page");
			Assert.Contains("\"10/74\"", Sim.Do("screen"));
			Assert.Equal(0, Player.ExceptionCount);
		}

		// the CSP guide (level 71, next after the last case) and its knowledge check: the
		// chapter menu jumps to the quiz, questions 4 to 20 come from the guide's own slots.
		[Fact]
		public void TheCSPGuideKnowledgeCheckShowsItsQuestionsAndScoresThem()
		{
			Sim.Start();
			Sim.LogIn();
			Global glo = Sim.Glo;
			glo.tutoMCQtestF = false;
			Open("Clinical electrophysiology", "VTCEP");
			Sim.Do("click Next level");
			Assert.Equal(71, glo.tutoLevelId);
			glo.tutoMCQtestF = true;
			Sim.Do("click Main menu");
			Click("Toggle(off)", "Knowledge check");
			string[] mcq = File.ReadAllLines(Path.Combine(WebStandIn.Root(), "Resources", "tt", "epicardio_mcq_en.txt"));
			int q0 = Array.FindIndex(mcq, l => l.StartsWith("71 22 "));
			for (int q = 0; q < 22; q++) {
				Sim.Do("click Next page");
				if (q >= 20) continue;
				Assert.Contains("\"" + mcq[q0 + 1 + 5 * q] + "\"", Sim.Do("screen"));
				string right = mcq.Skip(q0 + 2 + 5 * q).Take(4).First(l => l.StartsWith("1 "));
				Click("Toggle(off)", right.Substring(2));
			}
			Sim.Do("click Submit answers");
			Assert.Equal(100, glo.tutoMCQscoreT);
			Assert.True(glo.tutoScoreNoticeF);
			Assert.Equal(0, Player.ExceptionCount);
		}

		// the MPP guide (level 58) opens its panel: pacing on, and the measure window.
		[Fact]
		public void TheMPPGuidePanelPacesAndMeasures()
		{
			Sim.Start();
			Sim.LogIn();
			Global glo = Sim.Glo;
			Open("Pacing", "MPP");
			Assert.Equal(58, glo.tutoLevelId);
			Sim.Do("click Pacing on or off");
			Sim.Do("click Measure");
			string s = Sim.Do("screen");
			Assert.Contains("Toggle(on) [17.5 99 152 19] \"Pacing Off\"", s);
			Assert.Contains("Label [17.5 126 218.5 19] \"Delay = none\"", s);
			Assert.True(glo.lvefF);
			Assert.Equal(0, Player.ExceptionCount);
		}

		// with voice on, the page's clip plays; the missing action clip lets the page advance.
		[Fact]
		public void VoicePlaysThePageClipAndAMissingActionClipAdvancesThePage()
		{
			LogInOnline();
			Global glo = Sim.Glo;
			Open("Temporary pacing guide (EPG)");
			Sim.Do("click Voice");
			Sim.Until(() => glo.tutoPageId == 1, 300);
			Assert.Contains("sound: https://voice-files.example/tuto_t60_p0.mp3", Sim.Do("screen"));
			Assert.True(www.Served("GET /voice-files.example/tuto_t60_a0.mp3 404"));
			// page 2 has no clip: it stays
			Sim.Until(() => glo.voiceTextError, 100);
			Sim.Do("frames 50");
			Assert.Contains("\"2/74\"", Sim.Do("screen"));
			Assert.Equal(0, Player.ExceptionCount);
		}

		// The page step on every level: each opens, as its menu row opens it, and pages forward to
		// its end and back with no exception (the pages' markers read the leads' cells)
		[Fact]
		public void EveryLevelPagesToItsEndAndBackWithNoException()
		{
			Sim.Start();
			Sim.LogIn();
			Global glo = Sim.Glo;
			TutoPageActions pa = Sim.Get<TutoPageActions>("/Tuto");
			for (int level = 0; level <= 71; level++)
			{
				glo.tutoLevelId = level;
				pa.tutoLevel();
				int n = pa.nofPages();
				for (int p = 1; p < n; p++) { pa.actionNextPage(); Player.Frames(2); }
				Assert.Equal(n - 1, glo.tutoPageId);
				for (int p = 1; p < n; p++) { pa.actionPrevPage(); Player.Frames(2); }
				Assert.True(Player.ExceptionCount == 0, "level " + level);
			}
		}

		// The tutorial menu's locked PS Test raises the not-available notice; a click on it closes it
		// and frees the screen
		[Fact]
		public void TheLockedPSTestRaisesANoticeThatAClickCloses()
		{
			Sim.Start();
			Sim.LogIn();
			Global glo = Sim.Glo;
			Open(glo.modeName[16]);
			Assert.True(glo.rndNoticeF && glo.blockGUIF);
			Sim.ClickWith(glo.guiName[265]);
			Assert.False(glo.rndNoticeF || glo.blockGUIF);
			Assert.Equal(0, Player.ExceptionCount);
		}

		/// <summary>Main menu, Tutorials, then each row in turn.</summary>
		// a page whose text sends the reader to the partner's site has that address
		// as its row B prompt, and clicking it opens the address
		[Fact]
		public void APageLinkOpensItsAddress()
		{
			Sim.Start();
			Sim.LogIn();
			Open("Anatomy and ECG basics");
			Click("Button", "Anatomy", true);
			Assert.Equal(1, Sim.Glo.tutoLevelId);
			for (int i = 0; i < 13; i++) Sim.Do("key RightArrow");
			Assert.Contains("\"Anatomy, page 14 of 45. Row A opens our partner's image", Sim.Do("screen"));
			Assert.Equal("open URL https://partner.example", Sim.Do("click https://partner.example").Split('\n')[0]);
			Assert.Equal(0, Player.ExceptionCount);
		}

		static void Open(params string[] rows)
		{
			Sim.Do("click Main menu");
			Sim.Do("click Tutorials");
			foreach (string r in rows) Click("Button", r);
		}

		/// <summary>Clicks the first (or last) control of that kind and text.</summary>
		static void Click(string kind, string text, bool last = false)
		{
			var lines = Sim.Do("screen").Split('\n').Where(l => l.StartsWith(kind + " [") && l.Contains("\"" + text + "\""));
			Sim.ClickAt(last ? lines.Last() : lines.First());
		}

	}
}
