using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Simulator.Tests
{
	/// <summary>EP study, ablation, defibrillation, ischaemia, BBB, contraction (logged in, product 1).</summary>
	public class EPTests
	{
		// the EP lab: logged in, Clinical electrophysiology on (13-EGM view, EGM panel)
		static Global EpLab()
		{
			Sim.Start();
			Sim.LogIn(1);
			Sim.Do("frames 20");
			Sim.Do("click Clinical electrophysiology");
			Sim.Do("frames 20");
			return Sim.Glo;
		}

		// clicks the n-th control of this kind with this text or tooltip (in the row of row)
		static void Press(string kind, string what, int n = 0, string row = null)
		{
			string[] lines = Sim.Do("screen").Split('\n');
			float y = row == null ? 0 : Sim.Rect(lines.First(l => l.Contains("\"" + row + "\"")))[1];
			float[] r = Sim.Rect(lines.Where(l => l.StartsWith(kind) && l.Contains("\"" + what + "\"") && (row == null || Sim.Rect(l)[1] == y)).ElementAt(n));
			Sim.Do(FormattableString.Invariant($"click {r[0] + r[2] / 2} {r[1] + r[3] / 2}"));
		}

		// a world point as the console's GUI coordinates (y down)
		static string At(Vector3 w)
		{
			Vector3 p = Sim.Get<Camera>("/MainCamera/CamAt/Camera").WorldToScreenPoint(w);
			return FormattableString.Invariant($"{p.x} {Screen.height - p.y}");
		}

		// the largest |ecgV| of each channel over some frames
		static float[] Peaks(int frames)
		{
			float[] p = new float[Sim.Glo.ecgV.Length];
			for (int f = 0; f < frames; f++)
			{
				Sim.Do("frames 1");
				for (int k = 0; k < p.Length; k++) p[k] = Math.Max(p[k], Math.Abs(Sim.Glo.ecgV[k]));
			}
			return p;
		}

		// each time the pathway's ventricular end fires: whether its atrial end fired just before
		static bool[] PreExcited(int frames)
		{
			Global glo = Sim.Glo;
			LoadV lfV = Sim.Get<LoadV>("/Fiber/V");
			var beats = new System.Collections.Generic.List<bool>();
			for (int f = 0, v = lfV.aT[glo.apV]; f < frames; f++)
			{
				Sim.Do("frames 1");
				if (lfV.aT[glo.apV] != v && lfV.aT[glo.apV] > 0) beats.Add(lfV.aT[glo.apV] - Sim.Get<LoadA>("/Fiber/A").aT[glo.apA] < 30);
				v = lfV.aT[glo.apV];
			}
			return beats.ToArray();
		}

		[Fact]
		public void EgmPanelRecordsPlacedCathetersWithRowGainAndPaces()
		{
			Global glo = EpLab();
			LoadA lfA = Sim.Get<LoadA>("/Fiber/A");
			Assert.Contains("initialising EGM signals", Sim.Do("screen"));
			// D on the HRA, HIS, CS and RVA rows
			for (int row = 0; row < 4; row++) Press("Toggle", "Place at its default cells", row);
			Sim.Do("frames 5");
			Assert.True(glo.egmInitialisedF);
			Assert.DoesNotContain("initialising EGM signals", Sim.Do("screen"));
			// a beat: every placed catheter's channel deflects
			float[] pk = Peaks(250);
			foreach (int si in new[] { 15, 17, 19, 21, 23, 31, 33 }) Assert.True(pk[si] > 0.05f, "channel " + si);
			Assert.Equal(0f, pk[35]);
			// the HRA row's gain: + once, then - down to its floor
			Press("Button", "plusIcon_y");
			Assert.Equal(1.3f, glo.EPwHRAscf, 3);
			for (int i = 0; i < 5; i++) Press("Button", "minusIcon_y");
			Assert.Equal(0.1f, glo.EPwHRAscf);
			// P on the HRA row opens the stimulation box on that electrode; S1 and ON pace from it
			Press("Toggle", "Pace from this catheter");
			Assert.True(glo.paPEScBox);
			Assert.Equal(glo.egmIdA[0], glo.paId[8]);
			Sim.Do("click S1");
			Sim.Do("click Start/Stop");
			Sim.Until(() => glo.paV[8] > 0, 100);
			int t = glo.T, c = glo.paId[8];
			Sim.Do("frames 2");
			Assert.True(lfA.aT[c] >= t && lfA.aT[c] <= t + 2 * glo.dT, "capture at " + t + ": " + lfA.aT[c]);
			Assert.Equal(0, Player.ExceptionCount);
		}

		[Fact]
		public void NavigatedCatheterMovesAndItsTipFindsTheCell()
		{
			Global glo = EpLab();
			LoadA lfA = Sim.Get<LoadA>("/Fiber/A");
			Press("Toggle", "Navigate the catheter");   // I on the HRA row
			GameObject cath = glo.cathNavActive;
			Assert.Equal(glo.cathNavHRA, cath);
			MovementHandler mh = cath.GetComponent<MovementHandler>();
			Vector3 p0 = cath.transform.position;
			GameObject tip0 = GameObject.FindGameObjectsWithTag("HRATIP")[0];
			// the knobs
			Sim.Do("click Insert catheter");
			Sim.Do("frames 10");
			Assert.Equal(1, mh.insBaseN);
			Assert.Equal(p0 + cath.transform.localScale.x * mh.extentionVector, cath.transform.position);
			Quaternion r0 = cath.transform.rotation;
			Sim.Do("click Rotate clockwise");
			Sim.Do("frames 10");
			Assert.NotEqual(r0, cath.transform.rotation);
			Vector3 t0 = tip0.transform.position;
			Sim.Do("click Flex catheter");
			Sim.Do("frames 10");
			Assert.NotEqual(t0, tip0.transform.position);
			// pushed on, the catheter meets the heart wall and its tip finds the cell under it
			CollisionTest ct = cath.GetComponent<CollisionTest>();
			Assert.False(ct.wallColliding || glo.EPwHRAf);
			for (int i = 0; i < 40 && !glo.EPwHRAf; i++) Sim.Do("click Insert catheter");
			Assert.True(ct.wallColliding && glo.EPwHRAf && glo.egmFA[0]);
			Vector3 tip = GameObject.FindGameObjectsWithTag("HRATIP")[0].transform.position;
			Assert.True((lfA.cPos[glo.egmIdA[0]] - tip).magnitude <= 10f);
			// pulled back, it leaves the wall and the recording stops
			for (int i = 0; i < 40 && glo.EPwHRAf; i++) Sim.Do("click Retract catheter");
			Assert.False(glo.EPwHRAf);
			// reset catheter (navigation settings window)
			Sim.Do("click Reset catheter");
			Sim.Do("frames 2");
			Assert.True(mh.insTipN == 0 && mh.insBaseN == 0);
			Assert.Equal(Vector3.zero, cath.transform.eulerAngles);
			Assert.Equal(0, Player.ExceptionCount);
		}

		// presses a navigation knob n times, or until done (a move a press, past its repeat delay)
		static void Knob(string what, int n, Func<bool> done = null)
		{
			for (int i = 0; i < n && (done == null || !done()); i++) { Sim.Do("click " + what); Sim.Do("frames 3"); }
			Assert.True(done == null || done(), what);
		}

		[Fact]
		public void RvaCatheterInsertedFromTheSvcRecordsTheRvApex()
		{
			Global glo = EpLab();
			LoadV lfV = Sim.Get<LoadV>("/Fiber/V");
			Press("Toggle", "Navigate the catheter", 3);   // I on the RVA row
			Assert.Equal(glo.cathNavRVA, glo.cathNavActive);
			Knob("Insert catheter", 80, () => glo.EPwRVAf);
			int c = glo.egmIdA[9];
			Assert.True(glo.egmFV[9] && lfV.RV[c] && (lfV.cPos[c] - lfV.cPos[glo.paIdRVapex]).magnitude < 10f, "RVA at " + c);
			Assert.Equal(0, Player.ExceptionCount);
		}

		[Fact]
		public void CsCatheterSteeredIntoTheSinusRecordsFromItsElectrodes()
		{
			Global glo = EpLab();
			LoadA lfA = Sim.Get<LoadA>("/Fiber/A");
			Press("Toggle", "Navigate the catheter", 2);   // I on the CS row
			// the navigation window's Penetrate: an insert at the wall pushes the tip on through it
			string[] lines = Sim.Do("screen").Split('\n');
			float y = Sim.Rect(lines.First(l => l.Contains("\"" + glo.guiName[610] + "\"")))[1];
			Sim.ClickAt(lines.First(l => l.StartsWith("Toggle") && Sim.Rect(l)[1] == y));
			Assert.True(glo.cathNavPenetrateF);
			// down from the SVC onto the CS ostium, 6 steps on, the tip hooked back up into the
			// sinus (8 flex steps), then on along it until the CS channel records
			CollisionTest ct = glo.cathNavCS.GetComponent<CollisionTest>();
			Knob("Insert catheter", 30, () => ct.wallColliding);
			Knob("Insert catheter", 6);
			Knob("Flex catheter", 8);
			Knob("Insert catheter", 4, () => glo.EPwCSf);
			// the tip and the electrodes CollisionTest reads (4 of its 10) on cells of the sinus
			for (int k = 4; k <= 8; k++) Assert.True(glo.egmFA[k] && lfA.CS[glo.egmIdA[k]], "CS slot " + k);
			Assert.Equal(0, Player.ExceptionCount);
		}

		[Fact]
		public void PathwayPreExcitesAndAblatingItBlocksIt()
		{
			Global glo = EpLab();
			LoadA lfA = Sim.Get<LoadA>("/Fiber/A");
			int[] ra = (int[])lfA.R.Clone();
			Sim.Do("click Anatomy");
			Sim.Do("click Atria cross-section");     // the whole atria, pathway end in view
			Sim.Do("click Anatomy");
			Sim.Do("click ecgIcon");
			Sim.Do("click Accessory pathway");
			Sim.Do("click nextUIcon");               // the next pathway site
			Assert.True(glo.accessoryF && lfA.AccPath[glo.apA]);
			Assert.All(PreExcited(400), Assert.True);
			// D on the ablation row, the tip dragged onto the pathway's atrial end, then ablate
			Press("Toggle", "Place at its default cells", 4);
			Sim.Do("drag " + At(Sim.Get<Marker>("/Marker").abl1.transform.position) + " " + At(lfA.cPos[glo.apA]));
			Assert.True(glo.ablCapF && glo.ablAF && lfA.AccPath[glo.egmIdA[10]]);
			Press("Button", "Apply ablation");
			Sim.Do("frames 2");
			Assert.True(lfA.aba[glo.egmIdA[10]]);
			Assert.Equal(lfA.cPos[glo.egmIdA[10]], glo.ablMark.transform.GetChild(0).position);
			bool[] after = PreExcited(500);
			Assert.NotEmpty(after);
			Assert.All(after, Assert.False);
			// pathway off: its cells get their own regions back
			Sim.Do("click Accessory pathway");
			Assert.Equal(ra, lfA.R);
			Assert.Equal(0, Player.ExceptionCount);
		}

		[Fact]
		public void AvNodeAblatedOnTheAfPageStopsTheVentricles()
		{
			Sim.Start();
			Sim.LogIn(1);
			Global glo = Sim.Glo;
			LoadCT lfCT = Sim.Get<LoadCT>("/Fiber/CT");
			LoadV lfV = Sim.Get<LoadV>("/Fiber/V");
			foreach (string c in new[] { "Main menu", "Tutorials", "Supraventricular rhythms", "Atrial fibrillation (CPD)" }) Sim.Do("click " + c);
			Sim.ClickWith("Click to continue");
			for (int i = 0; i < 20; i++) Sim.Do("click Next page");
			Sim.Do("click Close");                   // the text window, over the page's buttons
			Sim.Do("click Apply ablation");
			Sim.Do("frames 300");
			Assert.True(glo.ablateAVf && lfCT.aba[glo.egmIdA[10]]);
			bool atria = false;
			for (int f = 0; f < 300; f++)            // the atria beat, no beat reaches the ventricles
			{
				Sim.Do("frames 1");
				atria |= Sim.Get<LoadA>("/Fiber/A").aF[glo.SAid];
				Assert.False(lfCT.aF[0] || lfV.aF[glo.paIdRVa]);
			}
			Assert.True(atria);
			Assert.Equal(0, Player.ExceptionCount);
		}

		[Fact]
		public void DefibrillatorChargesAndItsShockDepolarisesAllAndShakes()
		{
			Global glo = EpLab();
			LoadV lfV = Sim.Get<LoadV>("/Fiber/V");
			Transform ep = GameObject.Find("/EP").transform;
			Vector3 home = ep.position;
			Sim.Do("click ecgIcon");
			Sim.Do("click Defibrillator");
			Sim.Do("screen");                        // (clears the sounds list)
			Sim.Do("click Charge");
			Sim.Do("frames 1");
			Assert.True(glo.defibChargingF);
			Assert.Contains("sound: snd4", Sim.Do("screen"));
			Sim.Until(() => glo.defibChargedF, 100);
			Sim.Do("click Shock");
			Sim.Do("frames 1");
			Assert.False(glo.defibShockF || glo.defibChargedF);
			Assert.Equal(home + new Vector3(5f, 5f, 5f), ep.position);   // the scene shakes
			Assert.Contains("sound: snd6", Sim.Do("screen"));
			int t = glo.defibShockST;
			Assert.All(Enumerable.Range(0, lfV.nC).Where(i => lfV.on[i] && !lfV.RPa[i] && !lfV.LAPa[i] && !lfV.LPPa[i]),
				i => Assert.InRange(lfV.aT[i], t, t + glo.dT));
			Sim.Do("frames 3");
			Assert.Equal(home, ep.position);
			Assert.Equal(0, Player.ExceptionCount);
		}

		[Fact]
		public void SyncShockWaitsForTheNextRWaveIn13EgmView()
		{
			Global glo = EpLab();
			Sim.Do("click ecgIcon");
			Sim.Do("click Defibrillator");
			Sim.Do("click Sync");                    // R-wave detection on
			Assert.True(glo.defibSyncF && glo.ecgRwaveDetectF);
			Sim.Do("click Charge");
			Sim.Until(() => glo.defibChargedF, 200);
			Sim.Until(() => Mathf.Abs(glo.ecgV[glo.ecgSet]) < 0.1f, 300);
			Sim.Do("click Shock");                   // held until the lead's next R wave
			float v = 0f;
			int waited = 0;
			for (; waited < 400 && glo.defibShockF; waited++)
			{
				v = Mathf.Abs(glo.ecgV[glo.ecgSet]);
				Sim.Do("frames 1");
			}
			Assert.True(glo.sim13EGMF && !glo.defibShockF && !glo.defibChargedF);
			Assert.True(waited > 1, "shock not held");
			Assert.True(v > 0.5f || Mathf.Abs(glo.ecgV[glo.ecgSet]) > 0.5f, "shock off the R wave: " + v);
			Assert.Equal(glo.T, glo.defibShockST);
			Assert.Equal(0, Player.ExceptionCount);
		}

		[Fact]
		public void OccludedBranchLowersApdAndCvOfTheCellsItSupplies()
		{
			Global glo = EpLab();
			LoadV lfV = Sim.Get<LoadV>("/Fiber/V");
			float[] apd0 = (float[])lfV.apd.Clone(), cv0 = (float[])lfV.cv.Clone();
			Sim.Do("click editIcon");
			Sim.Do("click EP");
			Sim.Do("click Ischaemia");               // the parameter editor's ischaemia row
			Sim.Do("click CV");
			for (int i = 0; i < 4; i++) Press("Button", "plusIcon", 0, "Ischaemia");   // stenosis + 0.4
			Sim.Do("frames 2");
			Assert.Equal(0.9f, glo.ischStenosis, 3);
			int[] hit = Enumerable.Range(0, lfV.nC).Where(i => lfV.bs[i] < 0.5f).ToArray();
			Assert.NotEmpty(hit);
			Assert.True(hit.Length < lfV.nC / 2);
			Assert.All(hit, i => Assert.True(lfV.apd[i] < apd0[i] && lfV.cv[i] < cv0[i]));
			// the stenosis field emptied by Backspace: the editor goes on drawing
			Sim.ClickAt(Sim.Do("screen").Split('\n').First(l => l.Contains("TextField") && l.EndsWith("\"" + glo.ischStenosis + "\"")));
			for (int i = 0; i < 12; i++) Sim.Do("key Backspace");
			Sim.Do("frames 2");
			Assert.Contains(Sim.Do("screen").Split('\n'), l => l.Contains("TextField") && l.EndsWith("\"0\""));
			Assert.Equal(0, Player.ExceptionCount);
		}

		[Fact]
		public void ClickedBundleBranchBlocksItsCells()
		{
			Global glo = EpLab();
			LoadCT lfCT = Sim.Get<LoadCT>("/Fiber/CT");
			Sim.Do("key K shift ctrl");              // block placing on
			Assert.True(glo.bbbActF);
			Sim.Do("click " + At(lfCT.cPos[glo.ctIdRBB + 5]));
			Assert.True(glo.bbbF);
			int id = glo.bbbId;
			Assert.True(lfCT.block[id]);
			// a beat: the blocked cells stay at rest
			for (int f = 0; f < 250; f++)
			{
				Sim.Do("frames 1");
				Assert.False(lfCT.aF[id]);
			}
			Assert.Equal(0, Player.ExceptionCount);
		}

		[Fact]
		public void ContractionFollowsTheCurveSinceDepolarisation()
		{
			Sim.Start();
			Sim.LogIn(1);
			Global glo = Sim.Glo;
			LoadV lfV = Sim.Get<LoadV>("/Fiber/V");
			LoadAP lAP = Sim.Get<LoadAP>("/Fiber/cell");
			Sim.Do("click closeIcon");               // the text window
			Sim.Do("click ecgIcon");
			Sim.Do("click Contraction");
			Assert.True(glo.conF);
			Sim.Until(() => lfV.conF.Contains(true), 300);
			int c = Array.IndexOf(lfV.conF, true);
			Sim.Do("frames 20");
			int i = Math.Min(Mathf.FloorToInt((glo.T - lfV.conT[c]) * lAP.conN / lfV.conDur[c]), lAP.conN - 1);
			Assert.Equal(lAP.conA[i], lfV.conV[c]);
			Assert.True(lfV.conV[c] > 0f);
			Sim.Until(() => !lfV.conF[c], 300);
			Assert.Equal(0f, lfV.conV[c]);
		}
	}
}
