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
			for (int id = 0; id < 59; id++) {
				glo.pathoLoaded = false;
				glo.pathoId = id;
				glo.resetOnLoad = true;
				glo.loadLocalPatho = true;
				Sim.Do("frames 5");
				o.WriteLine(id + " " + glo.pathoShortName[id] + " loaded " + glo.pathoLoaded + " fail " + glo.failPathoLocalLoad + " ablfail " + glo.failABLLocalLoad + " exc " + UnityEngine.Player.ExceptionCount + " SA " + glo.SARate + " sa " + glo.saF + " av " + glo.avF + " bbb " + glo.bbbF + " acc " + glo.accessoryF + " isch " + glo.ischF);
			}
			for (int id = 1; id < 59; id += 7) {
				glo.pathoLoaded = false;
				glo.pathoId = 12;
				glo.loadLocalPatho = true;
				Sim.Do("frames 5");
				glo.comboPathoId = id;
				glo.loadCummulative = true;
				Sim.Do("frames 5");
				o.WriteLine("combo 12+" + id + " loaded " + glo.pathoLoaded + " fail " + glo.failPathoLocalLoad + " exc " + UnityEngine.Player.ExceptionCount + " SA " + glo.SARate + " bbb " + glo.bbbF);
			}
			glo.iStateId1 = 12; glo.iStateId2 = 1; glo.iStateV = 0.5f; glo.iStateF = true;
			Sim.Do("frames 5");
			o.WriteLine("interp exc " + UnityEngine.Player.ExceptionCount + " SA " + glo.SARate + " " + ((ArrayList)glo.state[59])[1]);
		}
	}
}
