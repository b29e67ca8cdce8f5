/*
 * Builds a scene, runs 100 frames, and checks there were no exceptions and something is drawn.
 */
using Xunit;

namespace Simulator.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartRunsAwakeStartAndFramesWithNoException()
		{
			Sim.Start(frames: 100);
			Assert.Equal(0, UnityEngine.Player.ExceptionCount);
			Assert.NotEmpty(Sim.Do("screen").Trim());
		}
	}
}
