using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Simulator.Tests
{
	public class TutoTests
	{
		[Fact]
		public void Scratch()
		{
			var err = new StringWriter();
			Console.SetError(err);
			Sim.Start();
			Sim.LogIn();
			var o = new System.Text.StringBuilder();
			foreach (string c in File.ReadAllLines("/tmp/tuto/cmds.txt")) {
				o.AppendLine("> " + c);
				if (c.StartsWith("#")) continue;
				if (c.StartsWith("level ")) { Sim.Glo.tutoLevelId = int.Parse(c.Substring(6)); Sim.Get<TutoPageActions>("/Tuto").tutoLevel(); Player.Frames(2); o.AppendLine("exc " + Player.ExceptionCount); continue; }
				if (c.StartsWith("page ")) { Sim.Glo.tutoPageId = int.Parse(c.Substring(5)); var pa = Sim.Get<TutoPageActions>("/Tuto"); if (Sim.Glo.tutoLayer == 0) pa.RootText(); else pa.PText(); pa.actionPage(); Player.Frames(2); o.AppendLine("exc " + Player.ExceptionCount); continue; }
				o.AppendLine(Sim.Do(c));
			}
			o.AppendLine("exceptions " + Player.ExceptionCount);
			o.AppendLine(err.ToString());
			File.WriteAllText("/tmp/tuto/out.txt", o.ToString());
		}
	}
}
