using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Simulator.Tests
{
	/// <summary>The engine stand-in's screen size, behind the login (Sim.LogIn).</summary>
	public class ScreenSizeTests
	{
		// Startup sets the window to 1242 x 686, and the screen reports it: the 12-lead
		// traces lie on the rows of their GUI labels, and a click on the lead II row places the
		// caliper's first end there, its cross drawn under the pointer
		[Fact]
		public void TheScreenTakesTheSizeStartupSetsAndACaliperLandsWhereClicked()
		{
			Sim.Start();
			Sim.LogIn();
			Global glo = Sim.Glo;
			Assert.Equal((glo.resX, glo.resY), (Screen.width, Screen.height));
			Assert.Equal((1242, 686), (Screen.width, Screen.height));
			Sim.Do("click Close");
			Sim.Do("click ecgIcon");
			Sim.Do("click 12-lead ECG");
			Sim.Do("frames 100");
			Sim.Do("click Pause");
			Sim.Do("click Calipers");
			float[] ii = Sim.Rect(Sim.Do("screen").Split('\n').First(l => l.StartsWith("Label") && l.EndsWith(" \"II\"")));
			Assert.InRange(Screen.height - glo.gSBase12[1].y, ii[1], ii[1] + ii[3] + glo.sp);
			float x = ii[0] + 100, y = ii[1] + ii[3] / 2;
			Sim.Do(FormattableString.Invariant($"click {x} {y}"));
			Assert.True(glo.caliperPos1F[0]);
			Assert.Equal(Screen.height - y, glo.caliperPos1[0].y);
			Assert.Contains(FormattableString.Invariant($"Label [{x - 10} {y - 10} 20 20]"), Sim.Do("screen"));
			Assert.Equal(0, Player.ExceptionCount);
		}
	}
}
