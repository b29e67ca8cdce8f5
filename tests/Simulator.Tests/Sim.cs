using System;
using System.Linq;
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

		/// <summary>Runs frames until the condition holds; fails after the limit.</summary>
		public static void Until(Func<bool> done, int limit = 3000)
		{
			for (int i = 0; i < limit && !done(); i++) Player.Frames(1);
			Assert.True(done(), "condition not reached in " + limit + " frames");
		}
	}
}
