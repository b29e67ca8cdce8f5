using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Simulator.Tests
{
	/// <summary>Level 57's exercise notice, the pathology cases' own rhythms, the VET cases.</summary>
	public class CaseRhythmsAndExerciseTests
	{
		// level 57's last quiz page is the pacing exercise; its notice, beside the pacing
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

		// "Ventricular tachycardia" from the pathology menu beats from its ventricular focus
		// (p/patho_23_VT: the LV apex every 400 ms) while the atria go on at the sinus rate.
		[Fact]
		public void TheVTCaseBeatsFromItsVentricularFocusAtItsRate()
		{
			Global glo = LoadCase("Ventricular tachycardia");
			Assert.True(glo.paEmbeded[0] && glo.paFV[0]);
			LoadV lfV = Sim.Get<LoadV>("/Fiber/V");
			LoadA lfA = Sim.Get<LoadA>("/Fiber/A");
			int focus = glo.paId[0];
			int[][] c = Cycles(800, () => lfV.aT[focus], () => lfA.aT[3000]);
			Assert.True(c[0].Count(d => d >= 395 && d <= 405) >= 5, "ventricles " + string.Join(" ", c[0]));
			Assert.All(c[1], d => Assert.InRange(d, 850, 865));
			Assert.Equal(0, Player.ExceptionCount);
		}

		// "Sinus arrhythmia" has its breathing wave on (p/patho_11_SA): the sinus cycle
		// changes from beat to beat (a plain sinus rhythm's stays within 5 ms).
		[Fact]
		public void TheSinusArrhythmiaCaseVariesItsSinusCycle()
		{
			Global glo = LoadCase("Sinus arrhythmia");
			Assert.True(glo.breathWF);
			LoadA lfA = Sim.Get<LoadA>("/Fiber/A");
			int[] c = Cycles(700, () => lfA.aT[3000])[0];
			Assert.True(c.Length >= 3 && c.Max() - c.Min() >= 30, string.Join(" ", c));
			Assert.Equal(0, Player.ExceptionCount);
		}

		// a VET edition loads its own file for the ids 12, 13, 14 and 16.
		[Fact]
		public void AVETEditionLoadsItsSinusTachycardiaCase()
		{
			Global glo = LoadCase("Sinus tachycardia", 4);
			Assert.False(glo.failPathoLocalLoad);
			Assert.Equal(150f, glo.SARate);
			Assert.DoesNotContain(Lines(), l => l.Contains(glo.guiName[164]));
			Assert.Equal(0, Player.ExceptionCount);
		}

		/// <summary>Loads a case from the EP view's pathology menu, as a user does.</summary>
		static Global LoadCase(string name, int product = 1)
		{
			Sim.Start();
			Sim.LogIn(product);
			Global glo = Sim.Glo;
			// the VET editions start in the anatomy view
			if (product != 1) Click("Button", "EP view or anatomy");
			Click("Button", "Clinical electrophysiology");
			Sim.Do("frames 5");
			Click("Button", "Pathology menu");
			Click("Button", name);
			Sim.Do("frames 20");
			return glo;
		}

		/// <summary>Runs frames and returns, for each cell, the intervals between its activations.</summary>
		static int[][] Cycles(int frames, params Func<int>[] aT)
		{
			var t = aT.Select(_ => new System.Collections.Generic.List<int>()).ToArray();
			for (int i = 0; i < frames; i++)
			{
				Player.Frames(1);
				for (int k = 0; k < aT.Length; k++)
					if (aT[k]() > 0 && (t[k].Count == 0 || aT[k]() != t[k].Last())) t[k].Add(aT[k]());
			}
			return t.Select(l => l.Skip(1).Select((a, i) => a - l[i]).ToArray()).ToArray();
		}

		static string[] Lines() => Sim.Do("screen").Split('\n').Where(l => l.Contains('[')).ToArray();

		/// <summary>Clicks the first control of that kind and text.</summary>
		static void Click(string kind, string text) =>
			Sim.ClickAt(Lines().First(l => l.StartsWith(kind + " [") && (l.Contains("\"" + text + "\"") || l.Contains("tip \"" + text + "\""))));
	}
}
