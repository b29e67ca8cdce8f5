using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Simulator.Tests
{
	/// <summary>The ECG quiz and the timed ECG test, from the main screen behind the login.</summary>
	public class EcgQuizTests
	{
		// main menu, Quiz (WWWEcgQuiz, a student edition): a random case is loaded, five names
		// are offered, the right pick brings the prize box, a wrong one the tutorial of the right one.
		[Fact]
		public void TheQuizLoadsARandomCaseAndMarksThePickRightOrWrong()
		{
			Sim.Start();
			Sim.LogIn(2);
			Global glo = Sim.Glo;
			Click("Main menu");
			Click("Quiz");
			Sim.Do("frames 5");
			Assert.True(glo.pathoLoaded);
			string s = Sim.Do("screen");
			Assert.Contains("\"Which pathology does this ECG show?\"", s);
			string[] names = Names(glo);
			Assert.Equal(5, names.Distinct().Count());
			Assert.Equal(glo.pathoName[glo.pathoId], names[glo.quizCid]);

			Click(glo.quizCid + ".  " + names[glo.quizCid]);
			s = Sim.Do("screen");
			Assert.Contains("\"Well done!\\n\\n\\n\\nClick to continue.\"", s);
			Assert.Contains("sound: snd6", s);
			Sim.ClickWith("Well done!");
			Sim.Do("frames 5");

			// a new quiz: a wrong pick offers the right one's tutorial
			names = Names(glo);
			int right = glo.pathoId;
			Click((glo.quizCid + 1) % 5 + ".  " + names[(glo.quizCid + 1) % 5]);
			s = Sim.Do("screen");
			Assert.Contains("\"Wrong.\"", s);
			Assert.Contains("sound: snd8", s);
			Click("The answer is: " + glo.pathoName[right]);
			Assert.False(glo.quizF);
			Assert.Equal(Sim.Get<TutoPageActions>("/Tuto").pathoLevel(right), glo.tutoLevelId);
			Assert.DoesNotContain("Which pathology", Sim.Do("screen"));
			Assert.Equal(0, Player.ExceptionCount);
		}

		// the server's question: a student edition shows the teacher's question from the
		// stand-in's quiz file, loads its case, and posts the typed answer.
		[Fact]
		public void TheQuizShowsTheQuestionOnTheServerAndPostsTheAnswer()
		{
			Sim.Start();
			Sim.LogIn(2);
			Global glo = Sim.Glo;
			using (WebStandIn web = new WebStandIn())
			{
				web.On();
				Click("Main menu");
				Click("Quiz");
				Sim.Until(() => glo.quizExistF, 500);
				Sim.Do("frames 5");
				string s = Sim.Do("screen");
				Assert.Contains("\"Your teacher's question:\"", s);
				Assert.Contains("\"What sets the rate here?\"", s);
				Assert.Equal(12, glo.pathoId);
				Assert.True(glo.pathoLoaded);
				Sim.ClickWith("TextField");
				Sim.Do("type The sinus node");
				Click("Submit");
				Assert.False(glo.quizF);
				Assert.True(web.Posted("/www.quizserver.example/cgi-bin/quiz_answer.pl", "answer=The+sinus+node"));
			}
			Assert.Equal(0, Player.ExceptionCount);
		}

		// The teacher edition (product 1) writes a question for the case on screen and posts it.
		[Fact]
		public void TheTeacherEditionPostsItsQuestion()
		{
			Sim.Start();
			Sim.LogIn(1);
			Global glo = Sim.Glo;
			using (WebStandIn web = new WebStandIn())
			{
				web.On();
				Click("Main menu");
				Click("Quiz");
				Assert.Contains("\"2. Write the question.\"", Sim.Do("screen"));
				Sim.ClickWith("TextField");
				Sim.Do("type Why is the QRS wide?");
				Click("3. Submit");
				Assert.False(glo.quizF);
				Assert.True(web.Posted("/www.quizserver.example/cgi-bin/quiz_set.pl",
					"usertag=0&id1=" + glo.pathoId + "&id2=-1&question=Why+is+the+QRS+wide%3F"));
			}
			Assert.Equal(0, Player.ExceptionCount);
		}

		// main menu, ECG test (WWWEcgTest): ten strips from the stand-in, each with five
		// choices holding its right answer once; Finish gives the score and the duration and posts
		// them; review shows the answers.
		[Fact]
		public void TheEcgTestShowsTenStripsScoresThemPostsTheResultAndReviews()
		{
			Sim.Start();
			Sim.LogIn(2);
			Global glo = Sim.Glo;
			using (WebStandIn web = new WebStandIn())
			{
				web.On();
				Click("Main menu");
				Click("ECG test");
				Click("Splash");
				for (int n = 0; n < 10; n++)
				{
					Sim.Until(() => glo.ecgTestLoadedF, 500);
					int id = glo.ecgTestIdA[n];
					string s = Sim.Do("screen");
					Assert.Contains("\"ECG test " + (n + 1) + "/10\"", s);
					Assert.Contains(" 760 570] \"https://ecg-images.example/test/valrenor_ecg_" + id + ".png\"", s);
					int[] mcq = (int[])glo.ecgTestMCQI[n];
					Assert.Single(mcq, id);
					Assert.Equal(5, mcq.Distinct().Count());
					// seven right answers, three wrong
					int pick = n < 7 ? Array.IndexOf(mcq, id) : (Array.IndexOf(mcq, id) + 1) % 5;
					Click(pick + 1 + ". " + glo.pathoName[mcq[pick]]);
					Click("Next");
				}
				Click("Finish");
				string r = Sim.Do("screen");
				Assert.Contains("\"Result\\n\\nScore = 70 %\\n\\nDuration = 0h : 0m : ", r);
				Assert.True(web.Posted("/ecg-results.example/cgi-bin/ecg_test.pl", "&Score=70&Duration="));

				Click("Review");
				r = Sim.Do("screen");
				Assert.True(glo.ecgTestReviewF);
				Assert.Contains("Label [8 270.5 296 19] \"1. ", r);
				Assert.DoesNotContain("Toggle", r);
			}
			Assert.Equal(0, Player.ExceptionCount);
		}

		// Offline the strip shows the code's own failure notice; Previous stays at the first strip,
		// Review waits for Finish, an unanswered test scores 0 % and Stop test closes it.
		[Fact]
		public void OfflineTheTestShowsTheFailureNoticeAndItsButtonsKeepTheirRules()
		{
			Sim.Start();
			Sim.LogIn(2);
			Global glo = Sim.Glo;
			Click("Main menu");
			Click("ECG test");
			Click("Splash");
			Sim.Until(() => glo.ecgTestFailedF, 50);
			Assert.Contains("\"The image could not be downloaded.\"", Sim.Do("screen"));
			Click("Previous");
			Assert.Equal(0, glo.ecgTestCid);
			Click("Review");
			Assert.False(glo.ecgTestReviewF);
			Click("Finish");
			Assert.Contains("Score = 0 %", Sim.Do("screen"));
			Click("Close");
			Assert.False(glo.ecgTestShowF);
			Assert.DoesNotContain("Finish", Sim.Do("screen"));
			Assert.Equal(0, Player.ExceptionCount);
		}

		/// <summary>The five names the quiz offers, in their slots.</summary>
		static string[] Names(Global glo)
		{
			string s = Sim.Do("screen");
			return Enumerable.Range(0, 5).Select(i => {
				string p = "\"" + i + ".  ", l = s.Split('\n').First(x => x.Contains(p));
				return l.Substring(l.IndexOf(p) + p.Length).TrimEnd('"');
			}).ToArray();
		}

		/// <summary>Clicks the control with that text or tooltip, then lets two frames pass.</summary>
		static void Click(string text)
		{
			Assert.DoesNotContain("no control", Sim.Do("click " + text));
			Sim.Do("frames 2");
		}

	}
}
