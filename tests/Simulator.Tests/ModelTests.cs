/*
 * Starts the simulator, waits for loadedAllParts, then checks every model part's loaded flag, the
 * three SH parts included, with no exception raised.
 */
using UnityEngine;
using Xunit;

namespace Simulator.Tests
{
	public class ModelTests
	{
		[Fact]
		public void StartLoadsEveryModelFile()
		{
			Sim.Start();
			var glo = Sim.Glo;
			Sim.Until(() => glo.loadedAllParts, 300);
			Assert.True(glo.loadedA && glo.loadedCT && glo.loadedV && glo.loadedSAAV && glo.loadedAP && glo.loadedCA);
			Assert.True(glo.loadedASH && glo.loadedCTSH && glo.loadedVSH);
			Assert.Equal(0, Player.ExceptionCount);
		}
	}
}
