/*
 * Checks what starting the simulator sets up: each region's tables equal the DefaultParams values,
 * the dial conversions between volts and the threshold scale invert each other and rise with their
 * input, and resetPAall clears leads, sparing embedded ones only when asked.
 */
using UnityEngine;
using Xunit;

namespace Simulator.Tests
{
	public class InitTests
	{
		[Fact]
		public void StartFillsTheRegionTablesAndTheDialsRoundTrip()
		{
			Sim.Start();
			// Reading before go is set and initOnce clears could catch the tables half filled.
			Sim.Until(() => Sim.Glo.go && !Sim.Glo.initOnce, 500);
			Assert.Equal(0, Player.ExceptionCount);
			var glo = Sim.Glo;
			var dp = Sim.Get<DefaultParams>("/Scr2");
			var ini = Sim.Get<Init>("/Scr");
			for (int r = 0; r < glo.regN; r++) {
				Assert.Equal(dp.defaultDepoThresh(r), glo.depoThresh[r]);
				Assert.Equal(dp.defaultAPDepi(r), glo.APDepi[r]);
				Assert.Equal(dp.defaultCV(r), glo.CV[r]);
				Assert.Equal(dp.defaultNHood(r), glo.nHood[r]);
			}
			float n = ini.convertVtoN(glo.paVDef, false);
			// Converting the default output to the threshold scale and back must give it again to
			// three decimals.
			Assert.Equal(glo.paVDef, ini.convertNtoV(n, false), 3);
		}

		[Fact]
		public void DialsMapTheirRangesOntoTheThresholdScaleIncreasing()
		{
			Sim.Start(frames: 2);
			var glo = Sim.Glo;
			var ini = Sim.Get<Init>("/Scr");
			Assert.Equal(glo.paVVMin, ini.convertVtoN(glo.paVMin, false), 4);
			Assert.Equal(glo.paVVMax, ini.convertVtoN(glo.paVMax, false), 4);
			Assert.Equal(glo.paSVMin, ini.convertVtoN(glo.paSMin, true), 4);
			Assert.Equal(glo.paSVMax, ini.convertVtoN(glo.paSMax, true), 4);
			Assert.True(ini.convertVtoN(5f, false) < ini.convertVtoN(6f, false));
			Assert.True(ini.convertVtoN(1f, true) < ini.convertVtoN(2f, true));
		}

		[Fact]
		public void ResetAllStopsTheLeadsAndKeepsEmbeddedFociOnlyWhenAsked()
		{
			Sim.Start(frames: 2);
			var glo = Sim.Glo;
			var ini = Sim.Get<Init>("/Scr");
			// Lead 1 is embedded and lead 2 is not; the first pass resets with keep true, the
			// second with keep false.
			for (int k = 0; k < 2; k++) {
				glo.paId[1] = 100; glo.paFV[1] = true; glo.paF[1] = true; glo.paEmbeded[1] = true;
				glo.paId[2] = 200; glo.paFV[2] = true; glo.paF[2] = true; glo.paEmbeded[2] = false;
				ini.resetPAall(k == 0);
				Assert.Equal(glo.paIdDef, glo.paId[2]);
				Assert.False(glo.paF[2]);
				Assert.Equal(k == 0 ? 100 : glo.paIdDef, glo.paId[1]);
				Assert.Equal(k == 0, glo.paF[1]);
			}
		}
	}
}
