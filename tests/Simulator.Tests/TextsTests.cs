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
	}
}
