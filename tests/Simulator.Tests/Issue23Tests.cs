using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Simulator.Tests
{
	/// <summary>Level 57's exercise notice, the pathology cases' own rhythms, the VET cases (issue 23).</summary>
	public class Issue23Tests
	{
		// Item 1: level 57's last quiz page is the pacing exercise; its notice, beside the pacing
		// unit's window, is on screen, and its tick answers question 4, so Submit scores the quiz.
		[Fact]
		public void Level57sExerciseNoticeIsOnScreenAndItsTickLetsTheQuizScore()
		{
			Sim.Start();
			Sim.LogIn();
			Global glo = Sim.Glo;
			Click("Button", "Main menu");
			Click("Button", "Tutorials");
			Click("Button", "Pacing");
			Click("Button", "Temporary pacing (CPD)");
			Sim.ClickWith("Click to continue.");
			Assert.Equal(57, glo.tutoLevelId);
			for (int i = 0; i < 19; i++) Sim.Do("key RightArrow");
			foreach (string answer in new[] { "Temporary pacing", "Pacing", "57" }) {
				Click("Toggle(off)", answer);
				Sim.Do("key RightArrow");
			}
			string[] s = Lines();
			Assert.Contains("\"23/23\"", s.First(l => l.Contains("/23\"")));
			Assert.Contains(s, l => l.Contains("\"Answer questions 1 to 4.\""));
			// the notice's box and its tick lie inside the screen
			float[] box = Sim.Rect(s.First(l => l.StartsWith("Box [") && Sim.Rect(l)[1] == glo.paPESuRect.y));
			float[] tick = Sim.Rect(s.First(l => l.StartsWith("Toggle(off) [") && l.Contains("\"" + glo.guiName[479] + "\"")));
			foreach (float[] r in new[] { box, tick })
				Assert.True(r[0] >= 0 && r[0] + r[2] <= UnityEngine.Screen.width && r[1] + r[3] <= UnityEngine.Screen.height, string.Join(" ", r));
			Click("Toggle(off)", glo.guiName[479]);
			Assert.True(glo.tutoQ4F);
			Assert.Contains(Lines(), l => l.Contains("\"" + glo.guiName[393] + "\""));
			Click("Button", "Submit");
			Assert.True(glo.tutoScoreNoticeF);
			Assert.True(glo.tutoMCQscoreT > 0);
			Assert.Equal(0, Player.ExceptionCount);
		}

		static string[] Lines() => Sim.Do("screen").Split('\n').Where(l => l.Contains('[')).ToArray();

		/// <summary>Clicks the first control of that kind and text.</summary>
		static void Click(string kind, string text) =>
			Sim.ClickAt(Lines().First(l => l.StartsWith(kind + " [") && (l.Contains("\"" + text + "\"") || l.Contains("tip \"" + text + "\""))));
	}
}
