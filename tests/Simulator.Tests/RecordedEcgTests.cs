using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Simulator.Tests
{
	/// <summary>The patient-ECG window, the pacing-recording window and the quiz's ECG label.</summary>
	public class RecordedEcgTests
	{
		static Global glo => Sim.Glo;

		// the ECG column's button opens the case's recorded 12-lead ECG (WWWEcgWindow) from
		// the image store: the start's annotated ECG (case 0) and the sinus tachycardia tutorial's
		// patient ECG (case 12); its zoom, caliper and close keys; offline the code's failure text.
		[Fact]
		public void TheEcgButtonOpensTheCasesRecordedEcg()
		{
			Sim.Start();
			Sim.LogIn();
			using (WebStandIn web = new WebStandIn())
			{
				web.On();
				Click("Close");
				Click("ECG panel");
				Click("12-lead ECG annotations");
				Sim.Until(() => glo.ecgLoadedF, 300);
				string s = Sim.Do("screen");
				Assert.Contains(" 1099 612] \"https://ecg-images.example/test/valrenor_ecg_0.png\"", s);
				Click("magnIcon_minus_b");
				Assert.Contains(" 999 556] \"https://ecg-images.example/test/valrenor_ecg_0.png\"", Sim.Do("screen"));
				// the calipers measure on the window: on from its key, off with it
				Click("caliperIcon_b");
				Assert.True(glo.caliperF);
				Assert.Contains("\"caliperIcon_on\"", Sim.Do("screen"));
				Rect r = glo.ecgRect;
				Sim.Do(FormattableString.Invariant($"click {r.x + r.width / 3} {r.y + r.height / 2}"));
				Sim.Do(FormattableString.Invariant($"click {r.x + r.width / 2} {r.y + r.height / 2}"));
				Assert.InRange(glo.caliperLms[glo.iCal], 1, 10000);
				Click("closeIcon_b");
				Assert.False(glo.ecgWindowF || glo.caliperF);
				Assert.DoesNotContain("valrenor_ecg_", Sim.Do("screen"));

				foreach (string c in new[] { "Main menu", "Tutorials", "Supraventricular rhythms", "Sinus tachycardia", "Close", "ECG panel" }) Click(c);
				Assert.Equal(12, glo.pathoId);
				Click("Patient ECG");
				Sim.Until(() => glo.ecgLoadedF, 300);
				Assert.Contains("\"https://ecg-images.example/test/valrenor_ecg_12.png\"", Sim.Do("screen"));
				Click("closeIcon_b");
			}
			Click("Patient ECG");
			Sim.Until(() => glo.ecgFailedF, 50);
			Assert.Contains("\"The image could not be downloaded.\"", Sim.Do("screen"));
			Assert.Equal(0, Player.ExceptionCount);
		}

		// level 58's MPP window opens the recording window (WWWEcgWindowLORRITRA): tracing 0
		// with the pacing off, paQvectIdd + 1 with it on; it pages through 0-6 and closes; offline
		// the code's failure text.
		[Fact]
		public void TheMppWindowOpensThePacingRecordings()
		{
			Sim.Start();
			Sim.LogIn();
			using (WebStandIn web = new WebStandIn())
			{
				web.On();
				Click("Close");
				Click("Main menu");
				Click("Tutorials");
				Sim.ClickWith("\"Pacing\"");
				Click("MPP");
				Click("Close");
				Assert.Equal(58, glo.tutoLevelId);
				Click("Progress Performance");
				Assert.Equal(0, Tracing());
				Assert.Contains("\"prevLevelIcon_g\"", Sim.Do("screen"));
				for (int i = 1; i <= 6; i++)
				{
					Click("nextLevelIcon_b");
					Assert.Equal(i, Tracing());
				}
				Assert.Contains("\"nextLevelIcon_g\"", Sim.Do("screen"));
				Click("prevLevelIcon_b");
				Assert.Equal(5, Tracing());
				Click("closeIcon_b");
				Assert.False(glo.ecgWindowMPPF);
				Assert.DoesNotContain("lorritra_ecg_", Sim.Do("screen"));

				Click("Pacing On");
				Assert.True(glo.paFFmpp);
				Click("Progress Performance");
				Assert.Equal(glo.paQvectIdd + 1, Tracing());
				Click("closeIcon_b");
			}
			Click("Progress Performance");
			Sim.Until(() => glo.ecgFailedMPPF, 50);
			Assert.Contains("\"The image could not be downloaded.\"", Sim.Do("screen"));
			Assert.Equal(0, Player.ExceptionCount);
		}

		// during the ECG quiz the case's name is not shown under the ECG (two quizzes); once
		// the quiz ends the label is back.
		[Fact]
		public void TheQuizHidesTheCaseNameUnderTheEcg()
		{
			Sim.Start();
			Sim.LogIn(2);
			Click("Close");
			Assert.Contains(Label(), Sim.Do("screen"));
			Click("Main menu");
			Click("Quiz");
			Sim.Do("frames 5");
			Assert.True(glo.quizF && glo.pathoLoaded);
			Assert.DoesNotContain(Label(), Sim.Do("screen"));
			Sim.ClickWith(glo.quizCid + ".  " + glo.pathoName[glo.pathoId]);
			Sim.ClickWith("Well done!");
			Sim.Do("frames 5");
			Assert.True(glo.quizF && glo.pathoLoaded);
			Assert.DoesNotContain(Label(), Sim.Do("screen"));
			Sim.ClickWith((glo.quizCid + 1) % 5 + ".  ");
			Click("The answer is: " + glo.pathoName[glo.pathoId]);
			Click("Close");
			Assert.False(glo.quizF);
			Assert.Contains(Label(), Sim.Do("screen"));
			Assert.Equal(0, Player.ExceptionCount);
		}

		// the case's name as a label of its own
		static string Label() => "\"" + glo.pathoName[glo.pathoId] + "\"\n";

		// the tracing the recording window shows, once downloaded
		static int Tracing()
		{
			Sim.Until(() => glo.ecgLoadedMPPF, 300);
			string l = Sim.Do("screen").Split('\n').Single(x => x.Contains("/mpp/lorritra_ecg_"));
			return int.Parse(l.Substring(l.IndexOf("lorritra_ecg_") + 13).Split('m')[0]);
		}

		/// <summary>Clicks the control with that text or tooltip, then lets two frames pass.</summary>
		static void Click(string text)
		{
			Assert.DoesNotContain("no control", Sim.Do("click " + text));
			Sim.Do("frames 2");
		}
	}
}
