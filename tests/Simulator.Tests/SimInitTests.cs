/*
 * Tests of the simulated conduction: each builds a fresh scene behind the login, runs frames, and
 * reads per-cell activation flags from the fiber loaders. They check a sinus beat's activation
 * order, rate-dependent shortening of the ventricular action potential, and a 3:2 AV block counted
 * by BeatsWhile.
 */
using UnityEngine;
using Xunit;

namespace Simulator.Tests
{
	public class SimInitTests
	{
		/// <summary>
		/// Counts off-to-on edges only, so a flag already on at the start is not a beat; e.g. off,
		/// on, on, off, on gives 2.
		/// </summary>
		static int BeatsWhile(Global glo, int frames, System.Func<bool> activeV)
		{
			int beats = 0;
			bool was = activeV();
			for (int i = 0; i < frames; i++) {
				Player.Frames(1);
				bool now = activeV();
				if (now && !was) beats++;
				was = now;
			}
			return beats;
		}

		[Fact]
		public void ASinusBeatRunsThroughAtriaAVNodeConductionSystemAndVentriclesInOrder()
		{
			Sim.Start();
			Sim.LogIn();
			var glo = Sim.Glo;
			var lfA = Sim.Get<LoadA>("/Fiber/A");
			var lfCT = Sim.Get<LoadCT>("/Fiber/CT");
			var lfV = Sim.Get<LoadV>("/Fiber/V");
			// the time each landmark cell first fires in one beat
			int n0 = glo.SAcycleNo;
			// Starts sampling at a fresh SA cycle boundary.
			Sim.Until(() => glo.SAcycleNo == n0 + 1);
			int[] first = { -1, -1, -1, -1 };
			for (int i = 0; i < 400; i++) {
				bool[] on = { lfA.aF[glo.SAid], lfA.aF[glo.AVid], lfCT.aF[glo.ctIdHIS], lfV.aF[404] };
				// Keeps only the first firing time of each landmark.
				for (int k = 0; k < 4; k++) if (on[k] && first[k] < 0) first[k] = glo.T;
				Player.Frames(1);
			}
			int sa = first[0], av = first[1], his = first[2], v = first[3];
			Assert.True(sa >= 0 && sa < av && av < his && his < v, $"SA {sa} AV {av} His {his} V {v}");
			// The whole activation from SA node to ventricle fits within one SA cycle.
			Assert.True(v - sa < glo.SAcycleDur);
			// the heart rate shown follows the SA rate, and the SA cycle is its period
			Assert.Equal(Mathf.FloorToInt(glo.SARate), glo.HR);
			// The cycle is 60000 / rate, so 60/min gives 1000.
			Assert.Equal(60000f / glo.SARate, glo.SAcycleDur, 0);
			Assert.Equal(0, Player.ExceptionCount);
		}

		[Fact]
		public void VentricularAPDShortensWithAShorterCycle()
		{
			Sim.Start();
			Sim.LogIn();
			var glo = Sim.Glo;
			var lfV = Sim.Get<LoadV>("/Fiber/V");
			var simI = Sim.Get<SimInit>("/EP/SimC");
			Sim.Do("frames 800");
			float slow = lfV.apdR[404];
			glo.SARate = 120f;
			simI.modSARate(glo.SARate, true);
			Sim.Do("frames 1200");
			Assert.True(lfV.apdR[404] < slow, $"APD {lfV.apdR[404]} at 120/min, {slow} at 70/min");
		}

		[Fact]
		public void MobitzTwoDropsEveryThirdBeat()
		{
			Sim.Start();
			Sim.LogIn();
			var glo = Sim.Glo;
			var lfCT = Sim.Get<LoadCT>("/Fiber/CT");
			var simI = Sim.Get<SimInit>("/EP/SimC");
			// 3:2 block, as the Mobitz II case sets it
			glo.pathoId = 8;
			glo.avb2IIdA = 3;
			glo.avb2IIdV = 2;
			glo.avb2IIupdateF = true;
			simI.resetAVB2II();
			int n0 = glo.SAcycleNo;
			int his = BeatsWhile(glo, 1400, () => lfCT.aF[glo.ctIdHIS]);
			int sa = glo.SAcycleNo - n0;
			Assert.True(sa >= 5, "SA beats " + sa);
			// Two of three SA beats conduct, e.g. 9 SA beats give 6, allowing one beat either way
			// for partial cycles.
			Assert.InRange(his, sa * 2 / 3 - 1, sa * 2 / 3 + 1);
			Assert.True(his < sa);
		}
	}
}
