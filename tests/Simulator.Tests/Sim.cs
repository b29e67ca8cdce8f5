using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static, as Unity's is: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Simulator.Tests
{
	/// <summary>A fresh scene built as Main builds it, driven with the console's commands.</summary>
	public static class Sim
	{
		public static void Start(string[] args = null, int frames = 0)
		{
			Player.Reset();
			Player.Configure(args ?? new string[0]);
			Scene.Build();
			if (frames > 0) Player.Frames(frames);
		}

		public static string Do(string command) => Player.Command(command);

		public static T Get<T>(string path) where T : Component => GameObject.Find(path).GetComponent<T>();

		public static Global Glo => Get<Global>("/Scr");

		/// <summary>
		/// Tests begin behind the licence check: the licence server refuses every list, so a test's
		/// own call sets what a login that passed leaves (WWWUser.validateUser, products 1-18), then
		/// clicks through the welcome and disclaimer notices as a user does.
		/// </summary>
		public static void LogIn(int product = 1, int user = 0)
		{
			Until(() => Glo.go);
			var glo = Glo;
			var use = Get<WWWUser>("/Scr");
			// the lists that a login reads are there, as the server would have served them
			glo.sulError = glo.mulError = glo.tulError = glo.bulError = glo.ipError = glo.extIPError = false;
			glo.noInternetF = glo.noInternetNoticeF = false;
			glo.loadedAllUserLicences = true;
			glo.productTag = product;
			glo.userTag = user;
			glo.loggedinF = true;
			glo.tutoLevelAccessF = false;
			glo.starterSplashF = true;
			foreach (string m in new[] { "setUserLevel", "setProductParams", "setProductLevels" })
				typeof(WWWUser).GetMethod(m, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(use, null);
			glo.securityPassF = true;
			Player.Frames(2);
			ClickWith(glo.guiName[product >= 17 ? 599 : 36]);   // the EPG and CSP editions: Start
			Player.Frames(2);
			if (glo.disclaimerNoticeF) ClickWith(glo.guiName[338]);
			Until(() => !glo.blockGUIF && !glo.disclaimerNoticeF, 20);
		}

		/// <summary>A screen line's rect: x, y, width, height.</summary>
		public static float[] Rect(string line) => line.Substring(line.IndexOf('[') + 1, line.IndexOf(']') - line.IndexOf('[') - 1).Split(' ')
			.Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();

		/// <summary>Clicks the centre of a control given by its screen line.</summary>
		public static string ClickAt(string line)
		{
			float[] r = Rect(line);
			return Do(FormattableString.Invariant($"click {r[0] + r[2] / 2} {r[1] + r[3] / 2}"));
		}

		/// <summary>Clicks the first control of the last repaint whose text holds the given part.</summary>
		public static string ClickWith(string part) =>
			ClickAt(Do("screen").Split('\n').First(l => l.Contains('"') && l.Contains(part.Replace("\n", "\\n"))));

		/// <summary>Runs frames until the condition holds; fails after the limit.</summary>
		public static void Until(Func<bool> done, int limit = 3000)
		{
			for (int i = 0; i < limit && !done(); i++) Player.Frames(1);
			Assert.True(done(), "condition not reached in " + limit + " frames");
		}
	}
}
