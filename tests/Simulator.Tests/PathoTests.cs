using System.Collections;
using Xunit;
using Xunit.Abstractions;

namespace Simulator.Tests
{
	public class PathoTests
	{
		private readonly ITestOutputHelper o;
		public PathoTests(ITestOutputHelper o) { this.o = o; }

		[Fact]
		public void Explore()
		{
			Sim.Start();
			Sim.Until(() => Sim.Glo.go);
			var glo = Sim.Glo;
			o.WriteLine("SARate " + glo.SARate + " def " + glo.SARateDef + " cyc " + glo.SAcycleDur + " exc " + UnityEngine.Player.ExceptionCount);
			glo.pathoId = 12;
			glo.loadLocalPatho = true;
			Sim.Until(() => glo.pathoLoaded, 200);
			Sim.Do("frames 20");
			o.WriteLine("SARate " + glo.SARate + " def " + glo.SARateDef + " cyc " + glo.SAcycleDur + " exc " + UnityEngine.Player.ExceptionCount + " fail " + glo.failPathoLocalLoad);
			glo.pathoId = 0;
			glo.loadLocalPatho = true;
			Sim.Do("frames 20");
			o.WriteLine("SARate " + glo.SARate + " def " + glo.SARateDef + " cyc " + glo.SAcycleDur + " exc " + UnityEngine.Player.ExceptionCount + " fail " + glo.failPathoLocalLoad);
		}
	}
}
