using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Simulator.Tests
{
	/// <summary>
	/// The EP study, ablation, defibrillation and ischaemia rules. Every control that reaches these
	/// jobs sits behind the licence (the start notice asks for a login, which the licence server
	/// refuses), so these tests start the scene as Main does, leave the licence state as it is, and
	/// raise the request flags or calls that those controls make.
	/// </summary>
	public class EPTests
	{
		static Global Started()
		{
			Sim.Start();
			Sim.Until(() => Sim.Glo.go);
			return Sim.Glo;
		}

		static void Call(Component c, string method, params object[] args) =>
			c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(c, args);

		// the 13-EGM view as TutoGuiActions.actionEGM sets it, on lead II, and one ECG step
		static void Egm13(Global glo)
		{
			glo.guiEP = true;
			glo.simSingleECGF = false;
			glo.sim12ECGF = false;
			glo.sim13EGMF = true;
			for (int k = 0; k < glo.gF13e.Length; k++) glo.gF13e[k] = true;
			glo.ecgSet = 1;
			Call(Sim.Get<ECG>("/ECG"), "Update");
		}

		[Fact]
		public void DefaultCathetersRecordTheirCellsWithTheRowGainAndPace()
		{
			Global glo = Started();
			Init ini = Sim.Get<Init>("/Scr");
			LoadA lfA = Sim.Get<LoadA>("/Fiber/A");
			// the D toggles of the HRA, HIS, CS and RVA rows (TutoGui_EGM_Signals)
			glo.egmInitAF = glo.egmInitCTF = glo.egmInitVF = glo.egmInitF = true;
			glo.EPwHRAf = glo.EPwHISf = glo.EPwCSf = glo.EPwRVAf = true;
			ini.findDefaultHRAcells();
			ini.findDefaultHIScells();
			ini.findDefaultCScells();
			ini.findDefaultRVAcells();
			Sim.Do("frames 1");
			Assert.True(glo.egmInitialisedF);   // the "initialising EGM signals" banner goes
			Assert.True(glo.egmFA[0] && glo.egmFCT[1] && glo.egmFA[8] && glo.egmFV[9]);
			Egm13(glo);
			Assert.Equal(0f, glo.ecgV[15]);
			// a wavefront under the HRA electrode's cells: its channel deflects, scaled by the row gain
			glo.aF = true;
			foreach (int i in new[] { glo.egmIdA[0], glo.egmIdB[0], glo.egmIdC[0] }) lfA.aF[i] = true;
			lfA.cAP[glo.egmIdA[0]] = 2f;
			lfA.cAP[glo.egmIdB[0]] = 1.9f;
			lfA.cAP[glo.egmIdC[0]] = 1.95f;
			Egm13(glo);
			float e = glo.ecgV[15];
			Assert.NotEqual(0f, e);
			glo.EPwHRAscf = 2.5f;
			Egm13(glo);
			Assert.Equal(2.5f * e, glo.ecgV[15], 4);
			// P on the HRA row: the stimulation box paces from that electrode
			glo.EPwHRAstim = true;
			glo.epWirePid = 1;
			glo.paPEScBox = true;
			Sim.Get<TutoGuiActions>("/Tuto").actionPEScBox();
			Assert.True(glo.paPESc && glo.paFA[8]);
			Assert.Equal(glo.egmIdA[0], glo.paId[8]);
			Assert.Equal(0, Player.ExceptionCount);
		}

		[Fact]
		public void NavigatedCatheterMovesAndItsTipFindsTheCell()
		{
			Global glo = Started();
			LoadA lfA = Sim.Get<LoadA>("/Fiber/A");
			// the HRA row's I toggle (TutoGui_EGM_Signals): navigation on, HRA active, starting pose
			glo.EPwHRAcn = true;
			glo.cathNavF = true;
			glo.cathNav.SetActive(true);
			glo.cathNavHRA.SetActive(true);
			glo.cathNavActive = glo.cathNavHRA;
			GameObject cath = glo.cathNavActive;
			cath.GetComponent<RevisedRH>().findRP();
			cath.GetComponent<SetPosition>().StartingPosition();
			glo.cathNavCollisionF = true;
			MovementHandler mh = cath.GetComponent<MovementHandler>();
			Vector3 p0 = cath.transform.position;
			// the knobs: insert (base, then tip), rotate
			mh.insertBase();
			Assert.Equal(p0 + cath.transform.localScale.x * mh.extentionVector, cath.transform.position);
			GameObject tip0 = GameObject.FindGameObjectsWithTag("HRATIP")[0];
			mh.insertTip(1f);
			GameObject tip = GameObject.FindGameObjectsWithTag("HRATIP")[0];
			Assert.True(mh.insTipN == 1 && tip != tip0);
			Quaternion r0 = cath.transform.rotation;
			mh.LeftRotation(1f);
			Assert.NotEqual(r0, cath.transform.rotation);
			// the tip touches the atrial wall at a cell (the wall's trigger): the HRA channel records it
			int c = glo.paIdRA1;
			cath.transform.position += lfA.cPos[c] - tip.transform.position;
			GameObject wall = new GameObject("HeartWall");
			Call(cath.GetComponent<CollisionTest>(), "OnTriggerEnter", wall.AddComponent<SphereCollider>());
			Assert.True(glo.EPwHRAf);
			Assert.True(glo.egmFA[0]);
			Assert.Equal(c, glo.egmIdA[0]);
			Call(cath.GetComponent<CollisionTest>(), "OnTriggerExit", wall.GetComponent<SphereCollider>());
			Assert.False(glo.EPwHRAf);
			// flex bends the tip; reset catheter (navigation settings) undoes every move
			Vector3 t1 = GameObject.FindGameObjectsWithTag("HRATIP")[0].transform.position;
			cath.GetComponent<BendHandler>().Flex(1f, false);
			Assert.NotEqual(t1, GameObject.FindGameObjectsWithTag("HRATIP")[0].transform.position);
			glo.cathNavResetCathF = true;
			Sim.Do("frames 1");
			Assert.True(mh.insTipN == 0 && mh.insBaseN == 0);
			Assert.Equal(tip0, GameObject.FindGameObjectsWithTag("HRATIP")[0]);
			Assert.Equal(Vector3.zero, cath.transform.eulerAngles);
			Assert.Equal(0, Player.ExceptionCount);
		}

		[Fact]
		public void SyncShockFollowsTheSurfaceRWaveIn13EgmView()
		{
			Global glo = Started();
			LoadV lfV = Sim.Get<LoadV>("/Fiber/V");
			Vector3 lead = (Vector3)Sim.Get<LoadECGL>("/ECG").ecgLVn[1];
			glo.defibSyncF = true;
			// the ventricles depolarised along lead II: an R wave on the surface lead
			glo.vF = true;
			for (int i = 0; i < lfV.nC; i++)
			{
				lfV.aF[i] = true;
				lfV.cAP[i] = 2f;
				glo.actDirV[i] = lead;
			}
			Egm13(glo);
			Assert.True(Mathf.Abs(glo.ecgV[1]) > 0.5f, "R wave " + glo.ecgV[1]);
			Assert.True(glo.defibOnRwave);
			// at rest the same view gives no R wave
			for (int i = 0; i < lfV.nC; i++) lfV.aF[i] = false;
			Egm13(glo);
			Assert.False(glo.defibOnRwave);
		}

		[Fact]
		public void ShockWaitsForRWaveThenDepolarisesAllResetsVTAndShakes()
		{
			Global glo = Started();
			LoadV lfV = Sim.Get<LoadV>("/Fiber/V");
			Transform ep = GameObject.Find("/EP").transform;
			Vector3 home = ep.position;
			glo.showEP = true;               // the EP model runs (SimControl.activateEP)
			Sim.Do("frames 2");
			Sim.Do("screen");                // (clears the list of sounds played)
			glo.defibChargeF = true;         // Charge
			Sim.Do("frames 1");
			Assert.True(glo.defibChargingF);
			Assert.Contains("sound: snd4", Sim.Do("screen"));
			glo.defibChargedF = true;        // charged (after defibChargeDUR of sim time)
			glo.pathoId = 13;                // a VT case
			glo.defibSyncF = true;
			glo.defibShockF = true;          // Shock: held until an R wave
			Sim.Do("frames 2");
			Assert.True(glo.defibShockF);
			Assert.Equal(13, glo.pathoId);
			Assert.Contains(false, lfV.aF);
			glo.defibOnRwave = true;
			Sim.Do("frames 1");
			Assert.False(glo.defibShockF || glo.defibChargedF);
			Assert.Contains("sound: snd6", Sim.Do("screen"));
			Assert.Equal(0, glo.pathoId);
			Assert.Equal(home + new Vector3(5f, 5f, 5f), ep.position);
			Sim.Do("frames 1");
			Assert.All(Enumerable.Range(0, lfV.nC).Where(i => lfV.on[i] && !lfV.abe[i] && !lfV.aba[i]), i => Assert.True(lfV.aF[i]));
			Sim.Do("frames 2");
			Assert.Equal(home, ep.position);
			Assert.Equal(0, Player.ExceptionCount);
		}

		// a world point as the console's GUI coordinates (y down)
		static string At(Vector3 w)
		{
			Vector3 p = Sim.Get<Camera>("/MainCamera/CamAt/Camera").WorldToScreenPoint(w);
			return FormattableString.Invariant($"{p.x} {Screen.height - p.y}");
		}

		[Fact]
		public void TipDraggedOntoThePathwayAblatesIt()
		{
			Global glo = Started();
			LoadA lfA = Sim.Get<LoadA>("/Fiber/A");
			Sim.Get<AccPath>("/Scr2").initAccPath(1, true);
			Assert.True(glo.apA > -1 && lfA.AccPath[glo.apA]);
			Assert.Equal(27, lfA.R[glo.apA]);
			// the EP model shown; the ABL row's D toggle, then the tip dragged onto the pathway's A end
			glo.showEP = true;
			Sim.Do("frames 2");
			glo.ablateDefON = true;
			Sim.Get<Ablation>("/Scr2").actionDefAblation();
			Sim.Do("drag " + At(Sim.Get<Marker>("/Marker").abl1.transform.position) + " " + At(lfA.cPos[glo.apA]));
			int c = glo.egmIdA[10];
			Assert.True(glo.ablCapF && glo.ablAF && lfA.AccPath[c], "tip cell " + c);
			// Apply: the pathway cells under the tip are ablated and can no longer fire
			glo.ablApply = true;
			Sim.Do("frames 1");
			Assert.True(lfA.aba[c] && lfA.aba[glo.egmIdB[10]]);
			Assert.Equal(lfA.cPos[c], glo.ablMark.transform.GetChild(0).position);
			Assert.Equal(0, Player.ExceptionCount);
		}

		[Fact]
		public void ClearingThePathwayRestoresTheRegions()
		{
			Started();
			LoadA lfA = Sim.Get<LoadA>("/Fiber/A");
			LoadV lfV = Sim.Get<LoadV>("/Fiber/V");
			int[] ra = (int[])lfA.R.Clone(), rv = (int[])lfV.R.Clone();
			AccPath accP = Sim.Get<AccPath>("/Scr2");
			accP.initAccPath(3, true);
			Assert.Contains(27, lfA.R);
			accP.clearAccPath();
			Assert.Equal(ra, lfA.R);
			Assert.Equal(rv, lfV.R);
		}

		[Fact]
		public void OccludedBranchLowersSupplyApdAndCvOfItsCells()
		{
			Global glo = Started();
			LoadV lfV = Sim.Get<LoadV>("/Fiber/V");
			Sim.Do("frames 2");
			float[] apd0 = (float[])lfV.apd.Clone(), cv0 = (float[])lfV.cv.Clone();
			glo.ischF = true;
			glo.ischCVF = true;
			glo.ischStenosis = 0.9f;
			glo.resetIschemia = true;
			Sim.Do("frames 2");
			int[] hit = Enumerable.Range(0, lfV.nC).Where(i => lfV.bs[i] < 0.5f).ToArray();
			Assert.NotEmpty(hit);
			Assert.True(hit.Length < lfV.nC);
			Assert.All(hit, i => Assert.True(lfV.apd[i] < apd0[i] && lfV.cv[i] < cv0[i]));
			Assert.Equal(0, Player.ExceptionCount);
		}

		[Fact]
		public void BundleBranchBlockBlocksItsCells()
		{
			Global glo = Started();
			LoadCT lfCT = Sim.Get<LoadCT>("/Fiber/CT");
			glo.bbbF = true;
			glo.bbbId = glo.lbbbId;
			glo.setBBBf = true;
			Sim.Do("frames 1");
			Assert.True(lfCT.block[glo.lbbbId]);
			glo.bbbF = false;
			glo.setBBBf = true;
			Sim.Do("frames 1");
			Assert.DoesNotContain(true, lfCT.block);
		}

		[Fact]
		public void ContractionFollowsTheCurveSinceDepolarisation()
		{
			Global glo = Started();
			LoadV lfV = Sim.Get<LoadV>("/Fiber/V");
			LoadAP lAP = Sim.Get<LoadAP>("/Fiber/cell");
			glo.showEP = true;
			glo.conF = true;                 // contraction on (TutoGuiActions.actionCon)
			Sim.Do("frames 2");
			Sim.Until(() => !glo.resetConCellF, 10);   // the first beat's repolarisation resets all
			// a cell that depolarised 50 ms ago, with a 200 ms contraction (as SimV starts it)
			int c = lfV.nC / 2;
			lfV.conF[c] = true;
			lfV.conT[c] = glo.T - 50;
			lfV.conDur[c] = 200f;
			Sim.Do("frames 1");
			Assert.Equal(lAP.conA[50 * lAP.conN / 200], lfV.conV[c]);
			lfV.conT[c] = glo.T - 250;       // past its duration: the cell relaxes
			Sim.Do("frames 1");
			Assert.False(lfV.conF[c]);
			Assert.Equal(0f, lfV.conV[c]);
		}
	}
}
