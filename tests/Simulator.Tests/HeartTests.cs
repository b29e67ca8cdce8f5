using System.Linq;
using UnityEngine;
using Xunit;

namespace Simulator.Tests
{
	/// <summary>The beating heart and its ECG (issue 9).</summary>
	public class HeartTests
	{
		// J1-J5: the heart, the ECG views, the calipers and the heart vector all wait behind the
		// login screen: the clock stands (Timer needs !blockGUIF), no cell fires, every lead stays
		// 0 and none of the ECG controls is drawn
		[Fact]
		public void HeartAndEcgWaitBehindTheLoginScreen()
		{
			Sim.Start();
			Sim.Until(() => Sim.Glo.go);
			Sim.Do("frames 300");
			Global glo = Sim.Glo;
			Assert.True(glo.starterSplashF && glo.blockGUIF);
			Assert.Equal("0", Sim.Do("inspect /Scr Global.T"));
			Assert.Equal(0, glo.SAcycleNo);
			Assert.False(glo.aF || glo.vF || glo.guiEP);
			Assert.Equal(0f, glo.SAdepT + glo.AVdepT + glo.hisArrT);
			Assert.All(glo.ecgV, v => Assert.Equal(0f, v));
			Assert.All(glo.EHVstore, v => Assert.Equal(Vector3.zero, v));
			string screen = Sim.Do("screen");
			Assert.Contains("Please log in.", screen);
			foreach (string tip in new[] { "12-lead ECG", "Pause", "Calipers", "Simulation speed", "ECG speed", "ECG leads" })
				Assert.DoesNotContain("tip \"" + tip + "\"", screen);
			Assert.DoesNotContain("Heart rate", screen);
			Assert.Equal(0, Player.ExceptionCount);
		}
	}
}
