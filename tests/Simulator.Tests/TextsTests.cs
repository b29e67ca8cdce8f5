using System.Linq;
using UnityEngine;
using Xunit;

namespace Simulator.Tests
{
	/// <summary>The texts, the licence text and the pathology cases under Resources/tt, l, p and abl.</summary>
	public class TextsTests
	{
		[Fact]
		public void StartLoadsTheTextsAndShowsTheirLabels()
		{
			Sim.Start();
			Sim.Until(() => Sim.Glo.go);
			Assert.True(Sim.Glo.finishedLoadingLanguageF);
			Assert.False(Sim.Glo.tutoGuiError);
			Assert.False(Sim.Glo.tutoTextError);
			Sim.Do("frames 5");
			string screen = Sim.Do("screen");
			// the main-menu button's label (tooltip, tt/epicardio_tip_en) and the start notice's
			// texts (tt/epicardio_gui_en)
			Assert.Contains("tip \"Main menu\"", screen);
			Assert.Contains("Please log in.", screen);
			Assert.Contains("\"Login\"", screen);
		}

		// the labels that screens draw show a text, not their key: the four
		// diagonal camera buttons (g74) and the CSP edition's start screen (g590, g593)
		[Fact]
		public void ScreensDrawTheirLabelsNotTheirKeys()
		{
			Sim.Start();
			Sim.LogIn();
			Sim.Do("click " + Sim.Glo.toolTipName[1]);
			string s = Sim.Do("screen");
			Assert.Equal(4, s.Split('\n').Count(l => l.Contains("\"Oblique\" tip \"Oblique angled view\"")));
			Sim.Start();
			Sim.LogIn(18);
			s = Sim.Do("screen");
			Assert.Contains("\"Welcome to this interactive pacing guide.\\n\\n...\\n\\n...\\n\\nPress Start to begin.\"", s);
			Sim.Do("click Start");
			Assert.Equal(71, Sim.Glo.tutoLevelId);
			Assert.Equal(0, Player.ExceptionCount);
		}
	}
}
