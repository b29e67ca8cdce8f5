// Stand-in for the project's web servers: serves www/<host>/<path>, logs POSTed forms, keeps the files the upload scripts write, refuses the licence server.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

public static class Program
{
	// every request to this host is refused, so the licence checks stay in force
	const string licenceHost = "licence-server.example";

	// the files the upload scripts wrote, by the path that downloads them; kept while the stand-in runs
	static readonly Dictionary<string, byte[]> posted = new Dictionary<string, byte[]>();

	// An upload script writes its fields as the file that the matching download reads, at the
	// path after '>' in the File field: from cgi-bin/ when it starts with ../, else in cgi-data/
	static void Store(string path, string form)
	{
		var f = new Dictionary<string, string>();
		foreach (string kv in form.Split('&', StringSplitOptions.RemoveEmptyEntries)) {
			int eq = kv.IndexOf('=');
			f[WebUtility.UrlDecode(eq < 0 ? kv : kv.Substring(0, eq))] = eq < 0 ? "" : WebUtility.UrlDecode(kv.Substring(eq + 1));
		}
		string file;
		if (!f.TryGetValue("File", out file) || !file.StartsWith(">")) return;
		string dir = path.Substring(0, path.LastIndexOf('/') + 1);
		if (!file.StartsWith(">../")) dir = dir.Replace("/cgi-bin/", "/cgi-data/");
		string target = Uri.UnescapeDataString(new Uri(new Uri("http://stand-in" + dir), file.Substring(1)).AbsolutePath);
		string name = Path.GetFileNameWithoutExtension(target);
		var s = new StringBuilder();
		int i;
		switch (Path.GetFileName(path)) {
			case "patho_upload.pl":
				// three header lines, then "name value"; a per-region block heads with its name and
				// "region value"; the values after the blocks (the pacing ones first) head with "pacing"
				s.Append(name + "\n" + f["Name"] + "\nregions " + f["rgn"] + "\n");
				bool regions = false;
				foreach (var kv in f) {
					if (!kv.Key.StartsWith("pn_")) continue;
					string k = kv.Key.Substring(3), v;
					if (!f.TryGetValue("p_" + k, out v)) {
						s.Append(kv.Value + "\nregion value\n");
						regions = true;
						continue;
					}
					if (regions && !k.Contains('_')) {
						s.Append("pacing\n");
						regions = false;
					}
					s.Append(kv.Value + " " + v + "\n");
				}
				break;
			case "ap_upload.pl":
				s.Append(name + "\n" + f["Name"] + "\n" + target + "\n" + f["apN"] + "\n");
				for (i = 0; i < int.Parse(f["apN"]); i++) s.Append(f["c" + i] + "\n");
				break;
			case "abl_upload.pl":
				s.Append(name + "\n" + f["Name"] + "\nposted\n" + f["ablAN"] + "\n" + f["ablVN"] + "\natrial fibre indices\n");
				for (i = 0; i < int.Parse(f["ablAN"]); i++) s.Append(f["ca" + i] + "\n");
				s.Append("ventricle fibre indices\n");
				for (i = 0; i < int.Parse(f["ablVN"]); i++) s.Append(f["cv" + i] + "\n");
				break;
			case "signal.pl":
				s.Append(f["sN"] + "\n");
				for (i = 0; i < int.Parse(f["sN"]); i++) s.Append(f["v" + i] + "\n");
				break;
			default:
				return;
		}
		posted[target] = Encoding.UTF8.GetBytes(s.ToString());
	}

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
				try {
					Store(path, form);
					status = 200;
				} catch (Exception) {
					status = 500;
				}
			} else {
				string file = Path.Combine(www, path.TrimStart('/'));
				if (posted.TryGetValue(path, out body)) {
					status = 200;
				} else if (File.Exists(file)) {
					status = 200;
					body = File.ReadAllBytes(file);
				} else {
					body = new byte[0];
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
