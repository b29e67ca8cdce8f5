// Stand-in for the Unity engine: application, time, screen, system information, input and logging.
using System;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXPlayer = 1,
		WindowsPlayer = 2,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13,
		WebGLPlayer = 17
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
		Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean,
		Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
		Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
	}

	public static class Application
	{
		/// <summary>
		/// The platform is whatever this field holds, a Linux player unless changed, whereas Unity
		/// reports the platform the game is actually running on.
		/// </summary>
		internal static RuntimePlatform platformValue = RuntimePlatform.LinuxPlayer;
		internal static string urlValue = "";
		internal static SystemLanguage languageValue = SystemLanguage.English;

		public static RuntimePlatform platform { get { return platformValue; } }
		public static string absoluteURL { get { return urlValue; } }
		public static SystemLanguage systemLanguage { get { return languageValue; } }
		public static bool runInBackground { get; set; }

		public static event Func<bool> wantsToQuit;

		/// <summary>
		/// This only prints the URL to the player's output. Unity opens it with the system's
		/// default handler, such as a browser.
		/// </summary>
		public static void OpenURL(string url) { Player.Out.WriteLine("open URL " + url); }

		public static void Quit()
		{
			if (wantsToQuit != null)
			{
				foreach (Func<bool> f in wantsToQuit.GetInvocationList())
				{
					bool ok;
					try { ok = f(); }
					catch (Exception e) { Player.ReportException(e); ok = true; }
					if (!ok) return;
				}
			}
			Player.quitRequested = true;
		}

		internal static void Reset()
		{
			wantsToQuit = null;
			runInBackground = false;
		}
	}

	public static class Debug
	{
		/// <summary>
		/// This writes the message to standard error only. Unity adds it to the console and the log
		/// file.
		/// </summary>
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public static class Time
	{
		internal static double timeValue;
		internal static float deltaValue = 0.02f;

		public static float time { get { return (float)timeValue; } }
		public static float smoothDeltaTime { get { return deltaValue; } }
		// The player's clock is the frame clock, so runs repeat exactly
		public static float realtimeSinceStartup { get { return (float)timeValue; } }
		public static int captureFramerate { get; set; }

		internal static double FrameDelta() { return captureFramerate > 0 ? 1.0 / captureFramerate : 0.02; }

		internal static void Reset()
		{
			timeValue = 0.0;
			deltaValue = 0.02f;
			captureFramerate = 0;
		}
	}

	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public enum FullScreenMode { FullScreenWindow = 1, Windowed = 3 }

	public static class Screen
	{
		// the display is 1280 x 800; the player's window has the size last set, at first the display's
		static int widthValue = 1280, heightValue = 800;

		public static int width { get { return widthValue; } }
		public static int height { get { return heightValue; } }
		/// <summary>
		/// This is always 1280 x 800 with no refresh rate, whereas Unity reports the display's
		/// current mode.
		/// </summary>
		public static Resolution currentResolution { get { return new Resolution { width = 1280, height = 800 }; } }
		public static FullScreenMode fullScreenMode { get; set; } = FullScreenMode.Windowed;

		public static void SetResolution(int width, int height, FullScreenMode fullscreenMode)
		{
			widthValue = width;
			heightValue = height;
			fullScreenMode = fullscreenMode;
		}

		internal static void Reset()
		{
			widthValue = 1280;
			heightValue = 800;
			fullScreenMode = FullScreenMode.Windowed;
		}
	}

	public static class SystemInfo
	{
		public static string deviceModel { get { return RuntimeInformation.OSArchitecture + " " + RuntimeInformation.OSDescription; } }
		public static string deviceName { get { return Environment.MachineName; } }

		public static string deviceUniqueIdentifier
		{
			get
			{
				byte[] h = System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName));
				return Convert.ToHexString(h).ToLowerInvariant();
			}
		}

		public static string graphicsDeviceName { get { return "Null Device"; } }
		public static string graphicsDeviceVendor { get { return "Unknown"; } }
		public static string graphicsDeviceVersion { get { return "NULL 1.0 [1.0]"; } }
		public static int graphicsMemorySize { get { return 0; } }
		public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static string processorType { get { return RuntimeInformation.ProcessArchitecture.ToString(); } }
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
	}

	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }

	public enum TouchPhase { Moved = 1, Ended = 3 }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		// the pointer starts off the screen, over no control
		internal static Vector2 guiMouse = new Vector2(-1f, -1f);
		internal static bool[] buttons = new bool[3];
		internal static bool[] buttonsDown = new bool[3];
		internal static Vector2 scroll;

		// Screen coordinates, y up from the bottom (GUI y = Screen.height - y)
		public static Vector3 mousePosition { get { return new Vector3(guiMouse.x, Screen.height - guiMouse.y, 0f); } }
		public static Vector2 mouseScrollDelta { get { return scroll; } }
		public static bool GetMouseButton(int button) { return button >= 0 && button < 3 && buttons[button]; }
		public static bool GetMouseButtonDown(int button) { return button >= 0 && button < 3 && buttonsDown[button]; }
		public static int touchCount { get { return 0; } }
		public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }
		public static DeviceOrientation deviceOrientation { get { return DeviceOrientation.Unknown; } }

		internal static void Reset()
		{
			guiMouse = new Vector2(-1f, -1f);
			buttons = new bool[3];
			buttonsDown = new bool[3];
			scroll = Vector2.zero;
		}
	}
}
