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
	/// <summary>
	/// The servers' stand-in (stubs/server) on a free loopback port. On() points WEB_HOST at it;
	/// Dispose stops it and clears WEB_HOST.
	/// </summary>
	public sealed class WebStandIn : IDisposable
	{
		readonly Process server;
		readonly List<string> lines = new List<string>();
		readonly long logStart;
		int mark;
		public readonly string Host, Log;

		public static string Root()
		{
			string root = AppContext.BaseDirectory;
			while (!File.Exists(Path.Combine(root, "stubs", "server", "Server.csproj")))
				root = Path.GetDirectoryName(Path.TrimEndingDirectorySeparator(root));
			return root;
		}

		public WebStandIn()
		{
			string root = Root();
			Log = Path.Combine(root, "stubs", "server", "posted.log");
			logStart = File.Exists(Log) ? new FileInfo(Log).Length : 0;
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			Host = "http://127.0.0.1:" + port;
			server = Process.Start(new ProcessStartInfo("dotnet", $"run --project \"{Path.Combine(root, "stubs", "server")}\" -- {port}") { RedirectStandardOutput = true });
			server.OutputDataReceived += (s, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
			server.BeginOutputReadLine();
			Assert.True(Served("serving", 120000), "the servers' stand-in did not start");
		}

		public void On() { Environment.SetEnvironmentVariable("WEB_HOST", Host); }

		public void Mark() { lock (lines) mark = lines.Count; }

		/// <summary>The requests the stand-in logged since Mark() (`METHOD /host/path status`).</summary>
		public string[] Requests() { lock (lines) return lines.Skip(mark).ToArray(); }

		/// <summary>Waits until the stand-in has logged, since Mark(), a line that starts so.</summary>
		public bool Served(string start, int ms = 10000) =>
			SpinWait.SpinUntil(() => Requests().Any(l => l.StartsWith(start)), ms);

		/// <summary>Whether a form posted to that path since the start holds that part (runs frames while it waits).</summary>
		public bool Posted(string path, string part)
		{
			return SpinWait.SpinUntil(() => {
				Player.Frames(1);
				if (!File.Exists(Log)) return false;
				using (FileStream f = new FileStream(Log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					f.Seek(logStart, SeekOrigin.Begin);
					return new StreamReader(f).ReadToEnd().Split('\n').Any(l => l.StartsWith(path + " ") && l.Contains(part));
				}
			}, 10000);
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("WEB_HOST", null);
			server.Kill(true);
			server.WaitForExit();
		}
	}
}
