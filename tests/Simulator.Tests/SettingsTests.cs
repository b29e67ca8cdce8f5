using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Simulator.Tests
{
	/// <summary>The start per edition, the settings, language, login, licence and notices (issue 16).</summary>
	public class SettingsTests
	{
		// J1: each edition sets its name and version as Startup says and stops at its own screen
		[Theory]
		[InlineData("LinuxPlayer", "", 3, "Base User", 4.24f, "Welcome Base User")]
		[InlineData("WindowsPlayer", "", 3, "WINDOWS User", 4.24f, "Welcome WINDOWS User")]
		[InlineData("OSXPlayer", "", 3, "macOS User", 4.24f, "Welcome macOS User")]
		[InlineData("WebGLPlayer", "https://webgl-host.example/epi/?lid=3", 3, "WebGL User", 4.24f, "Welcome WebGL User")]
		[InlineData("WebGLPlayer", "https://webgl-host.example/test/", 3, "WebGL User", 4.24f, "Welcome WebGL User")]
		[InlineData("WebGLPlayer", "https://webgl-host.example/fd/", 15, "FreeDemo User", 4.24f, "connected to the internet")]
		[InlineData("WebGLPlayer", "https://webgl-host.example/talteren/", 15, "DistributorA User", 4.24f, "connected to the internet")]
		[InlineData("WebGLPlayer", "https://webgl-host.example/zalbefen/", 15, "DistributorB User", 4.24f, "connected to the internet")]
		[InlineData("WebGLPlayer", "https://webgl-host.example/melvaria/epg2/", 17, "WebGL vEPG", 2f, "guide has expired")]
		[InlineData("WebGLPlayer", "https://webgl-host.example/melvaria/csp/", 18, "WebGL vCSP", 1f, "guide has expired")]
		[InlineData("IPhonePlayer", "", 17, "iOS vEPG", 2f, "guide has expired")]
		[InlineData("Android", "", 17, "Android vEPG", 2f, "guide has expired")]
		public void EditionStartsWithItsNameVersionAndScreen(string platform, string url, int product, string name, float version, string shown)
		{
			Sim.Start(new[] { "--platform", platform, "--url", url }, 150);
			Assert.True(Sim.Glo.go);
			Assert.Equal(product, Sim.Glo.productTag);
			Assert.Equal(name, Sim.Glo.userName);
			Assert.Equal(version, Sim.Glo.version);
			Assert.Contains(shown, Sim.Do("screen"));
		}
	}
}
