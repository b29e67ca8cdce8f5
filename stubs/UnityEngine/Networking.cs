// Stand-in for the Unity engine: UnityWebRequest and its download handlers, real HTTP sent to WEB_HOST/<host>/<path>.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
	public class UnityWebRequest : IDisposable
	{
		public enum Result { InProgress, Success, ConnectionError, ProtocolError }

		// no proxy, so nothing leaves for an address other than WEB_HOST
		static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false });

		// requests sent and not yet answered: a frame lasts its real length while one is out (Player.Frame)
		static int inFlight;
		internal static bool InFlight { get { return System.Threading.Volatile.Read(ref inFlight) > 0; } }

		internal readonly string url;
		Dictionary<string, string> form;
		UnityWebRequestAsyncOperation op;

		public Result result { get; private set; }
		public string error { get; private set; }
		public DownloadHandler downloadHandler { get; private set; }

		internal UnityWebRequest(string url, Dictionary<string, string> form, DownloadHandler handler)
		{
			this.url = url;
			this.form = form;
			downloadHandler = handler;
		}

		public static UnityWebRequest Get(string uri)
		{
			return new UnityWebRequest(uri, null, new DownloadHandler());
		}

		public static UnityWebRequest Post(string uri, Dictionary<string, string> formFields)
		{
			return new UnityWebRequest(uri, formFields, new DownloadHandler());
		}

		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			op = new UnityWebRequestAsyncOperation();
			// every request goes to this machine: WEB_HOST/<original host>/<original path>; unset = offline
			string webHost = Environment.GetEnvironmentVariable("WEB_HOST");
			Uri u;
			if (string.IsNullOrEmpty(webHost) || !Uri.TryCreate(url, UriKind.Absolute, out u)) {
				// as on a machine with no internet (or with no address to send to)
				result = Result.ConnectionError;
				error = "Cannot resolve destination host";
				op.done = true;
			} else {
				string target = webHost.TrimEnd('/') + "/" + u.Host + u.PathAndQuery;
				System.Threading.Interlocked.Increment(ref inFlight);
				Task.Run(() => send(target));
			}
			return op;
		}

		async Task send(string target)
		{
			try {
				HttpResponseMessage r;
				if (form == null) {
					r = await client.GetAsync(target);
				} else {
					r = await client.PostAsync(target, new FormUrlEncodedContent(form));
				}
				downloadHandler.data = await r.Content.ReadAsByteArrayAsync();
				if (r.IsSuccessStatusCode) {
					result = Result.Success;
				} else {
					result = Result.ProtocolError;
					error = "HTTP/1.1 " + (int)r.StatusCode + " " + r.ReasonPhrase;
				}
			} catch (Exception) {
				result = Result.ConnectionError;
				error = "Cannot connect to destination host";
			}
			op.done = true;
			System.Threading.Interlocked.Decrement(ref inFlight);
		}

		public void Dispose()
		{
		}
	}

	public class UnityWebRequestAsyncOperation : AsyncOperation
	{
		internal volatile bool done;

		public override bool isDone { get { return done; } }
	}

	public class DownloadHandler
	{
		public byte[] data { get; internal set; }

		public string text { get { return data == null ? "" : Encoding.UTF8.GetString(data); } }
	}

	public class DownloadHandlerTexture : DownloadHandler
	{
		public static Texture2D GetContent(UnityWebRequest www)
		{
			byte[] d = www.downloadHandler.data;
			// a PNG gives its size in the IHDR chunk; anything else gives an 8x8 placeholder, as the engine's error texture
			int w = 8, h = 8;
			if (d != null && d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G') {
				w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
				h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
			}
			Texture2D t = new Texture2D(w, h, TextureFormat.ARGB32, false);
			t.name = www.url;
			return t;
		}
	}

	public class DownloadHandlerAudioClip : DownloadHandler
	{
		public static AudioClip GetContent(UnityWebRequest www)
		{
			AudioClip c = new AudioClip();
			c.name = www.url;
			return c;
		}
	}

	public static class UnityWebRequestTexture
	{
		public static UnityWebRequest GetTexture(string uri)
		{
			return new UnityWebRequest(uri, null, new DownloadHandlerTexture());
		}
	}

	public static class UnityWebRequestMultimedia
	{
		public static UnityWebRequest GetAudioClip(string uri, AudioType audioType)
		{
			return new UnityWebRequest(uri, null, new DownloadHandlerAudioClip());
		}
	}
}
