// Stand-in for the Unity engine: immediate-mode GUI (GUI, GUIContent, GUIStyle, GUISkin, Event) recorded as text.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public enum EventType
	{
		MouseDown = 0,
		MouseUp = 1,
		MouseMove = 2,
		MouseDrag = 3,
		KeyDown = 4,
		KeyUp = 5,
		Repaint = 7,
		Used = 12
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Exclaim = 33, DoubleQuote = 34, Hash = 35, Dollar = 36, Percent = 37, Ampersand = 38, Quote = 39,
		LeftParen = 40, RightParen = 41, Asterisk = 42, Plus = 43, Comma = 44, Minus = 45, Period = 46, Slash = 47,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		Colon = 58, Semicolon = 59, Less = 60, Equals = 61, Greater = 62, Question = 63, At = 64,
		LeftBracket = 91, Backslash = 92, RightBracket = 93, Caret = 94, Underscore = 95, BackQuote = 96,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127,
		Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
		KeypadPeriod = 266, KeypadDivide = 267, KeypadMultiply = 268, KeypadMinus = 269, KeypadPlus = 270,
		KeypadEnter = 271, KeypadEquals = 272,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Insert = 277, Home = 278, End = 279,
		PageUp = 280, PageDown = 281,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12
	}

	public sealed class Event
	{
		internal Vector2 screenMouse;
		internal bool control, alt, command;
		internal char character;

		public static Event current { get; internal set; }

		public EventType type { get; set; }
		public KeyCode keyCode { get; set; }
		public int button { get; set; }
		public Vector2 delta { get; set; }
		public bool shift { get; set; }

		// Local to the window or scroll view being drawn, as Unity's GUI clip gives it
		public Vector2 mousePosition
		{
			get { return ReferenceEquals(this, current) ? screenMouse - GUI.origin : screenMouse; }
			set { screenMouse = ReferenceEquals(this, current) ? value + GUI.origin : value; }
		}

		/// <summary>
		/// This is internal here, whereas Unity's Event.Use is public, so scripts in this program
		/// cannot mark an event used themselves.
		/// </summary>
		internal void Use() { type = EventType.Used; }

		bool isKey { get { return type == EventType.KeyDown || type == EventType.KeyUp; } }
		bool isMouse { get { return type == EventType.MouseDown || type == EventType.MouseUp || type == EventType.MouseMove || type == EventType.MouseDrag; } }

		// Unity: key events match on type, modifiers and key code; mouse events on type, modifiers and position
		public override bool Equals(object obj)
		{
			Event e = obj as Event;
			if (e == null) return false;
			if (ReferenceEquals(this, e)) return true;
			if (type != e.type || shift != e.shift || control != e.control || alt != e.alt || command != e.command) return false;
			if (isKey) return keyCode == e.keyCode;
			if (isMouse) return screenMouse.x == e.screenMouse.x && screenMouse.y == e.screenMouse.y;
			return false;
		}

		public override int GetHashCode() { return (int)keyCode * 37 + (int)type; }

		public static Event KeyboardEvent(string key)
		{
			Event e = new Event { type = EventType.KeyDown };
			int i = 0;
			for (; i < key.Length - 1; i++)
			{
				char m = key[i];
				if (m == '&') e.alt = true;
				else if (m == '^') e.control = true;
				else if (m == '%') e.command = true;
				else if (m == '#') e.shift = true;
				else break;
			}
			e.keyCode = ParseKey(key.Substring(i));
			return e;
		}

		internal static KeyCode ParseKey(string name)
		{
			if (name.Length == 1)
			{
				char c = char.ToLowerInvariant(name[0]);
				if (c >= 'a' && c <= 'z') return KeyCode.A + (c - 'a');
				if (c >= '0' && c <= '9') return KeyCode.Alpha0 + (c - '0');
				if (c > ' ' && c < 'a') return (KeyCode)c;
			}
			switch (name.ToLowerInvariant())
			{
				case "return": return KeyCode.Return;
				case "enter": return KeyCode.KeypadEnter;
				case "escape": return KeyCode.Escape;
				case "space": return KeyCode.Space;
				case "tab": return KeyCode.Tab;
				case "backspace": return KeyCode.Backspace;
				case "delete": return KeyCode.Delete;
				case "up": return KeyCode.UpArrow;
				case "down": return KeyCode.DownArrow;
				case "left": return KeyCode.LeftArrow;
				case "right": return KeyCode.RightArrow;
			}
			KeyCode k;
			return Enum.TryParse(name, true, out k) ? k : KeyCode.None;
		}
	}

	public class GUIContent
	{
		internal string text = "";
		internal Texture image;
		internal string tooltip = "";

		public GUIContent(string text) { this.text = text ?? ""; }
		public GUIContent(Texture image) { this.image = image; }
		public GUIContent(string text, Texture image) { this.text = text ?? ""; this.image = image; }
		public GUIContent(string text, string tooltip) { this.text = text ?? ""; this.tooltip = tooltip ?? ""; }
		public GUIContent(Texture image, string tooltip) { this.image = image; this.tooltip = tooltip ?? ""; }
		public GUIContent(string text, Texture image, string tooltip) { this.text = text ?? ""; this.image = image; this.tooltip = tooltip ?? ""; }

		internal string Shown()
		{
			if (!string.IsNullOrEmpty(text)) return text;
			return (object)image != null ? image.name : "";
		}
	}

	public class GUIStyle
	{
		internal string name = "";

		public static implicit operator GUIStyle(string str) { return GUI.skin.GetStyle(str); }
	}

	public class GUISkin : Object
	{
		readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();

		public GUISkin() { }

		public GUIStyle GetStyle(string styleName)
		{
			string key = styleName ?? "";
			GUIStyle s;
			// A style not yet in the skin is created and kept under that name, so any name
			// succeeds. Unity's GetStyle reports an error for an unknown style instead.
			if (!styles.TryGetValue(key, out s)) styles[key] = s = new GUIStyle { name = key };
			return s;
		}
	}

	// One control drawn in a Repaint pass, in screen (GUI) coordinates
	internal sealed class GuiRecord
	{
		internal string kind, text, tooltip;
		internal Rect rect;

		internal bool Clickable { get { return !kind.StartsWith("Label") && !kind.StartsWith("Box") && !kind.StartsWith("Texture") && kind != "ScrollView"; } }

		public override string ToString()
		{
			return kind + " [" + F(rect.x) + " " + F(rect.y) + " " + F(rect.width) + " " + F(rect.height) + "] \"" + OneLine(text) + "\""
				+ (tooltip.Length > 0 ? " tip \"" + OneLine(tooltip) + "\"" : "");
		}

		// the screen is one line per control
		internal static string OneLine(string s) { return s.Replace("\r", "").Replace("\n", "\\n"); }

		internal static string F(float f) { return f.ToString("0.#", CultureInfo.InvariantCulture); }
	}

	internal sealed class GuiWindow
	{
		internal int id;
		internal Rect rect;
		internal GUI.WindowFunction func;
		internal GUIContent title;
		internal GUISkin skin;
		internal bool seen, moved;
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		static GUISkin defaultSkin = new GUISkin();
		static GUISkin m_skin;

		public static GUISkin skin { get { return (object)m_skin == null ? defaultSkin : m_skin; } set { m_skin = value; } }
		public static int depth { get; set; }
		public static string tooltip { get; set; } = "";

		// drawing state of the pass in progress
		internal static Vector2 origin;
		internal static Rect clip = new Rect(0f, 0f, 1280f, 800f);
		internal static long owner;
		internal static int counter;
		internal static long hotControl, keyboardControl;
		internal static List<GuiRecord> records = new List<GuiRecord>();
		internal static List<GuiRecord> lastRecords = new List<GuiRecord>();
		internal static string hoverTooltip = "", lastHoverTooltip = "";
		internal static Dictionary<int, GuiWindow> windows = new Dictionary<int, GuiWindow>();
		internal static List<int> windowOrder = new List<int>();
		static GuiWindow currentWindow;
		static readonly Stack<ScrollScope> scrolls = new Stack<ScrollScope>();
		static Dictionary<long, Vector2> scrollDrag = new Dictionary<long, Vector2>();

		sealed class ScrollScope
		{
			internal long id;
			internal Rect screenRect;
			internal Vector2 origin;
			internal Rect clip;
		}

		internal static void Reset()
		{
			defaultSkin = new GUISkin();
			m_skin = null;
			depth = 0;
			tooltip = "";
			origin = Vector2.zero;
			clip = new Rect(0f, 0f, Screen.width, Screen.height);
			owner = 0;
			counter = 0;
			hotControl = keyboardControl = 0;
			records = new List<GuiRecord>();
			lastRecords = new List<GuiRecord>();
			hoverTooltip = lastHoverTooltip = "";
			windows = new Dictionary<int, GuiWindow>();
			windowOrder = new List<int>();
			currentWindow = null;
			scrolls.Clear();
			scrollDrag = new Dictionary<long, Vector2>();
		}

		// Called by the player before each script's OnGUI
		internal static void BeginCall(long ownerKey)
		{
			owner = ownerKey;
			counter = 0;
			origin = Vector2.zero;
			clip = new Rect(0f, 0f, Screen.width, Screen.height);
			m_skin = null;
			tooltip = "";
			scrolls.Clear();
		}

		static long NextId() { return owner * 65536 + (++counter); }

		static Event Ev { get { return Event.current; } }
		static bool IsRepaint { get { return Ev != null && Ev.type == EventType.Repaint; } }

		static Rect ToScreen(Rect r) { return new Rect(r.x + origin.x, r.y + origin.y, r.width, r.height); }

		static bool Over(Rect screenRect)
		{
			Vector2 m = Ev != null ? Ev.screenMouse : Input.guiMouse;
			return clip.Contains(m) && screenRect.Contains(m);
		}

		static bool Visible(Rect s)
		{
			return s.xMax > clip.xMin && s.x < clip.xMax && s.yMax > clip.yMin && s.y < clip.yMax;
		}

		static void Record(string kind, Rect r, string text, string tip)
		{
			Rect s = ToScreen(r);
			tip = tip ?? "";
			if (Visible(s)) records.Add(new GuiRecord { kind = kind, rect = s, text = text ?? "", tooltip = tip });
			if (tip.Length > 0 && Over(s))
			{
				tooltip = tip;
				hoverTooltip = tip;
			}
		}

		static void Record(string kind, Rect r, GUIContent c) { Record(kind, r, c.Shown(), c.tooltip); }

		static string TexName(Texture t) { return (object)t == null ? "" : t.name; }

		/// <summary>
		/// Here and in every control below, the style arguments are ignored. Nothing is drawn:
		/// during Repaint each control only adds a text record to records, where Unity would render
		/// it with the style.
		/// </summary>
		public static void Label(Rect position, string text, GUIStyle style) { if (IsRepaint) Record("Label", position, text, ""); }
		public static void Label(Rect position, GUIContent content, GUIStyle style) { if (IsRepaint) Record("Label", position, content); }
		public static void Box(Rect position, string text, GUIStyle style) { if (IsRepaint) Record("Box", position, text, ""); }
		public static void Box(Rect position, Texture image, GUIStyle style) { if (IsRepaint) Record("Box", position, TexName(image), ""); }
		public static void Box(Rect position, GUIContent content, GUIStyle style) { if (IsRepaint) Record("Box", position, content); }
		public static void DrawTexture(Rect position, Texture image) { if (IsRepaint) Record("Texture", position, TexName(image), ""); }

		public static bool Button(Rect position, string text, GUIStyle style) { return DoButton("Button", position, new GUIContent(text)); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return DoButton("Button", position, new GUIContent(image)); }
		public static bool Button(Rect position, GUIContent content, GUIStyle style) { return DoButton("Button", position, content); }

		// Unity's hot-control button: true on the mouse-up over the control that took the mouse-down
		static bool DoButton(string kind, Rect position, GUIContent content)
		{
			long id = NextId();
			Event e = Ev;
			if (e == null) return false;
			Rect s = ToScreen(position);
			switch (e.type)
			{
				case EventType.MouseDown:
					if (hotControl == 0 && Over(s)) { hotControl = id; e.Use(); }
					return false;
				case EventType.MouseUp:
					if (hotControl == id)
					{
						hotControl = 0;
						e.Use();
						return Over(s);
					}
					return false;
				case EventType.MouseDrag:
					if (hotControl == id) e.Use();
					return false;
				case EventType.Repaint:
					Record(kind, position, content);
					return false;
			}
			return false;
		}

		public static bool RepeatButton(Rect position, GUIContent content, GUIStyle style)
		{
			long id = NextId();
			Event e = Ev;
			if (e == null) return false;
			Rect s = ToScreen(position);
			switch (e.type)
			{
				case EventType.MouseDown:
					if (hotControl == 0 && Over(s)) { hotControl = id; e.Use(); }
					return false;
				case EventType.MouseUp:
					if (hotControl == id)
					{
						hotControl = 0;
						e.Use();
						return Over(s);
					}
					return false;
				case EventType.Repaint:
					Record("RepeatButton", position, content);
					return hotControl == id && Over(s);
			}
			return false;
		}

		public static bool Toggle(Rect position, bool value, string text, GUIStyle style) { return DoToggle(position, value, new GUIContent(text)); }
		public static bool Toggle(Rect position, bool value, GUIContent content, GUIStyle style) { return DoToggle(position, value, content); }

		static bool DoToggle(Rect position, bool value, GUIContent content)
		{
			if (IsRepaint)
			{
				NextId();
				Record(value ? "Toggle(on)" : "Toggle(off)", position, content);
				return value;
			}
			bool clicked = DoButton("Toggle", position, content);
			return clicked ? !value : value;
		}

		public static string TextField(Rect position, string text, GUIStyle style) { return DoTextField(position, text, -1); }
		public static string TextField(Rect position, string text, int maxLength, GUIStyle style) { return DoTextField(position, text, maxLength); }

		/// <summary>
		/// Editing only appends typed characters at the end or removes the last one with Backspace.
		/// This field has no caret, selection, arrow keys or clipboard, all of which Unity's
		/// TextField handles.
		/// </summary>
		static string DoTextField(Rect position, string text, int maxLength)
		{
			long id = NextId();
			Event e = Ev;
			text = text ?? "";
			if (e == null) return text;
			Rect s = ToScreen(position);
			switch (e.type)
			{
				case EventType.MouseDown:
					if (hotControl == 0 && Over(s))
					{
						hotControl = id;
						keyboardControl = id;
						e.Use();
					}
					break;
				case EventType.MouseUp:
					if (hotControl == id) { hotControl = 0; e.Use(); }
					break;
				case EventType.KeyDown:
					if (keyboardControl != id) break;
					if (e.keyCode == KeyCode.Backspace || e.character == '\b')
					{
						if (text.Length > 0) text = text.Substring(0, text.Length - 1);
						e.Use();
					}
					else if (e.character >= ' ')
					{
						if (maxLength < 0 || text.Length < maxLength) text += e.character;
						e.Use();
					}
					break;
				case EventType.Repaint:
					Record(keyboardControl == id ? "TextField(focus)" : "TextField", position, text, "");
					break;
			}
			return text;
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb)
		{
			return DoSlider("HorizontalSlider", position, value, leftValue, rightValue, true);
		}

		public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue, GUIStyle slider, GUIStyle thumb)
		{
			return DoSlider("VerticalSlider", position, value, topValue, bottomValue, false);
		}

		static float DoSlider(string kind, Rect position, float value, float start, float end, bool horizontal)
		{
			long id = NextId();
			Event e = Ev;
			if (e == null) return value;
			Rect s = ToScreen(position);
			switch (e.type)
			{
				case EventType.MouseDown:
					if (hotControl == 0 && Over(s))
					{
						hotControl = id;
						e.Use();
						value = SliderValue(s, e.screenMouse, start, end, horizontal);
					}
					break;
				case EventType.MouseDrag:
					if (hotControl == id)
					{
						e.Use();
						value = SliderValue(s, e.screenMouse, start, end, horizontal);
					}
					break;
				case EventType.MouseUp:
					if (hotControl == id) { hotControl = 0; e.Use(); }
					break;
				case EventType.Repaint:
					Record(kind, position, value.ToString("0.###", CultureInfo.InvariantCulture), "");
					break;
			}
			return value;
		}

		static float SliderValue(Rect s, Vector2 m, float start, float end, bool horizontal)
		{
			float t = horizontal ? (s.width > 0f ? (m.x - s.x) / s.width : 0f) : (s.height > 0f ? (m.y - s.y) / s.height : 0f);
			t = Mathf.Clamp01(t);
			return start + t * (end - start);
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style) { return DoWindow(id, clientRect, func, new GUIContent(text)); }
		public static Rect Window(int id, Rect clientRect, WindowFunction func, Texture image, GUIStyle style) { return DoWindow(id, clientRect, func, new GUIContent(image)); }
		public static Rect Window(int id, Rect clientRect, WindowFunction func, GUIContent content, GUIStyle style) { return DoWindow(id, clientRect, func, content); }

		// Windows are drawn after all scripts' OnGUI and get input events before them, front window first
		static Rect DoWindow(int id, Rect clientRect, WindowFunction func, GUIContent title)
		{
			GuiWindow w;
			if (!windows.TryGetValue(id, out w))
			{
				windows[id] = w = new GuiWindow { id = id };
				windowOrder.Insert(0, id);
			}
			if (w.moved)
			{
				clientRect.x = w.rect.x;
				clientRect.y = w.rect.y;
				w.moved = false;
			}
			w.rect = clientRect;
			w.func = func;
			w.title = title;
			w.skin = m_skin;
			w.seen = true;
			return clientRect;
		}

		public static void DragWindow()
		{
			long id = NextId();
			Event e = Ev;
			GuiWindow w = currentWindow;
			if (e == null || w == null) return;
			Rect s = ToScreen(new Rect(0f, 0f, w.rect.width, w.rect.height));
			switch (e.type)
			{
				case EventType.MouseDown:
					if (hotControl == 0 && Over(s)) { hotControl = id; e.Use(); }
					break;
				case EventType.MouseDrag:
					if (hotControl == id)
					{
						w.rect.x += e.delta.x;
						w.rect.y += e.delta.y;
						w.moved = true;
						e.Use();
					}
					break;
				case EventType.MouseUp:
					if (hotControl == id) { hotControl = 0; e.Use(); }
					break;
			}
		}

		public static void BringWindowToFront(int windowID)
		{
			if (windowOrder.Remove(windowID)) windowOrder.Insert(0, windowID);
		}

		internal static void CallWindow(GuiWindow w)
		{
			GuiWindow outerWindow = currentWindow;
			currentWindow = w;
			owner = 1000000 + w.id;
			counter = 0;
			origin = new Vector2(w.rect.x, w.rect.y);
			clip = w.rect;
			// the window draws with the skin that was set where GUI.Window was called
			m_skin = w.skin;
			tooltip = "";
			scrolls.Clear();
			if (IsRepaint)
			{
				origin = Vector2.zero;
				clip = new Rect(0f, 0f, Screen.width, Screen.height);
				Record("Window", w.rect, w.title);
				origin = new Vector2(w.rect.x, w.rect.y);
				clip = w.rect;
			}
			try
			{
				w.func(w.id);
			}
			finally
			{
				currentWindow = outerWindow;
				origin = Vector2.zero;
				clip = new Rect(0f, 0f, Screen.width, Screen.height);
			}
		}

		/// <summary>
		/// No scrollbars are recorded or handled, and both alwaysShow flags are ignored. Unlike
		/// Unity, the view scrolls only by dragging inside it, as EndScrollView applies, and not by
		/// the mouse wheel.
		/// </summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical)
		{
			long id = NextId();
			Vector2 d;
			if (scrollDrag.TryGetValue(id, out d))
			{
				scrollPosition = scrollPosition + d;
				scrollDrag.Remove(id);
			}
			scrollPosition.x = Mathf.Clamp(scrollPosition.x, 0f, Math.Max(0f, viewRect.width - position.width));
			scrollPosition.y = Mathf.Clamp(scrollPosition.y, 0f, Math.Max(0f, viewRect.height - position.height));
			Rect s = ToScreen(position);
			if (IsRepaint) Record("ScrollView", position, "", "");
			scrolls.Push(new ScrollScope { id = id, screenRect = s, origin = origin, clip = clip });
			origin = new Vector2(s.x - scrollPosition.x - viewRect.x, s.y - scrollPosition.y - viewRect.y);
			float x0 = Math.Max(clip.x, s.x), y0 = Math.Max(clip.y, s.y);
			clip = new Rect(x0, y0, Math.Max(0f, Math.Min(clip.xMax, s.xMax) - x0), Math.Max(0f, Math.Min(clip.yMax, s.yMax) - y0));
			return scrollPosition;
		}

		// A drag inside the view (not taken by a control in it) scrolls the content with the pointer
		public static void EndScrollView()
		{
			if (scrolls.Count == 0) return;
			ScrollScope sc = scrolls.Pop();
			origin = sc.origin;
			clip = sc.clip;
			Event e = Ev;
			if (e == null) return;
			switch (e.type)
			{
				case EventType.MouseDown:
					if (hotControl == 0 && Over(sc.screenRect)) { hotControl = sc.id; e.Use(); }
					break;
				case EventType.MouseDrag:
					if (hotControl == sc.id)
					{
						Vector2 d;
						scrollDrag.TryGetValue(sc.id, out d);
						scrollDrag[sc.id] = d - e.delta;
						e.Use();
					}
					break;
				case EventType.MouseUp:
					if (hotControl == sc.id) { hotControl = 0; e.Use(); }
					break;
			}
		}
	}
}
