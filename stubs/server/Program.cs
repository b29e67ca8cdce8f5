// Stand-in for the project's web servers: serves www/<host>/<path>, logs POSTed forms, refuses the licence server.
using System;
using System.IO;
using System.Net;

public static class Program
{
	// every request to this host is refused, so the licence checks stay in force
	const string licenceHost = "licence-server.example";

	public static void Main(string[] args)
	{
		int port = int.Parse(args[0]);

		// www/ and posted.log sit beside this file; search from the program's folder upwards
		string dir = AppContext.BaseDirectory;
		while (!Directory.Exists(Path.Combine(dir, "www"))) {
			dir = Path.GetDirectoryName(Path.TrimEndingDirectorySeparator(dir));
		}
		string www = Path.Combine(dir, "www");
		string log = Path.Combine(dir, "posted.log");

		var listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		Console.WriteLine("serving " + www + " on http://127.0.0.1:" + port + "/");

		while (true) {
			HttpListenerContext c = listener.GetContext();
			// the path is /<host>/<path> of the original address
			string path = Uri.UnescapeDataString(c.Request.Url.AbsolutePath);
			string host = path.TrimStart('/').Split('/')[0];
			int status;
			byte[] body = new byte[0];

			if (host == licenceHost) {
				status = 403;
			} else if (c.Request.HttpMethod == "POST") {
				string form = new StreamReader(c.Request.InputStream).ReadToEnd();
				File.AppendAllText(log, path + " " + form + "\n");
				status = 200;
			} else {
				string file = Path.Combine(www, path.TrimStart('/'));
				if (File.Exists(file)) {
					status = 200;
					body = File.ReadAllBytes(file);
				} else {
					status = 404;
				}
			}

			Console.WriteLine(c.Request.HttpMethod + " " + path + " " + status);
			c.Response.StatusCode = status;
			c.Response.ContentLength64 = body.Length;
			c.Response.OutputStream.Write(body, 0, body.Length);
			c.Response.Close();
		}
	}
}
