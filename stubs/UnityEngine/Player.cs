// Stand-in for the Unity engine: the player loop (scene load, frames, messages, coroutines, GUI passes) and its text console.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class Player
	{
		const double fixedDeltaTime = 0.02;

		internal static TextWriter Out = Console.Out;
		internal static bool quitRequested;

		static List<GameObject> objects = new List<GameObject>();
		static int objectCounter;
		static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static Dictionary<string, GameObject> placeholders = new Dictionary<string, GameObject>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<Object> destroyQueue = new List<Object>();
		static List<string> sounds = new List<string>();
		static Queue<List<Event>> inputFrames = new Queue<List<Event>>();
		static bool building, loaded, cloning;
		static double fixedTime;
		static int frameCount;
		static readonly Dictionary<MonoBehaviour, Messages> messages = new Dictionary<MonoBehaviour, Messages>();
		static readonly Dictionary<Type, MethodInfo>[] methodCache = { new Dictionary<Type, MethodInfo>(), new Dictionary<Type, MethodInfo>(), new Dictionary<Type, MethodInfo>(), new Dictionary<Type, MethodInfo>(), new Dictionary<Type, MethodInfo>(), new Dictionary<Type, MethodInfo>() };
		/// <summary>
		/// Only these six messages are ever looked up and sent. OnEnable, OnDisable, OnDestroy and
		/// the other callbacks never reach a script in this stub, whereas Unity sends them as
		/// objects are enabled, disabled and destroyed. For example, DestroyNow only flags and
		/// unlinks a script without calling it.
		/// </summary>
		static readonly string[] messageNames = { "Awake", "Start", "FixedUpdate", "Update", "LateUpdate", "OnGUI" };

		public static int ExceptionCount { get; private set; }

		sealed class Messages
		{
			internal int ordinal, guiDepth;
			internal MethodInfo[] methods = new MethodInfo[6];
		}

		// ---- settings -------------------------------------------------------------------------

		public static void Configure(string[] args)
		{
			for (int i = 0; args != null && i + 1 < args.Length; i++)
			{
				switch (args[i])
				{
					case "--platform":
						Application.platformValue = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[++i], true);
						break;
					case "--url":
						Application.urlValue = args[++i];
						break;
					case "--language":
						Application.languageValue = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), args[++i], true);
						break;
				}
			}
		}

		public static void Reset()
		{
			objects = new List<GameObject>();
			objectCounter = 0;
			behaviours = new List<MonoBehaviour>();
			placeholders = new Dictionary<string, GameObject>();
			coroutines = new List<Coroutine>();
			destroyQueue = new List<Object>();
			sounds = new List<string>();
			inputFrames = new Queue<List<Event>>();
			messages.Clear();
			building = loaded = cloning = false;
			fixedTime = 0.0;
			frameCount = 0;
			quitRequested = false;
			ExceptionCount = 0;
			Out = Console.Out;
			Application.platformValue = RuntimePlatform.LinuxPlayer;
			Application.urlValue = "";
			Application.languageValue = SystemLanguage.English;
			Application.Reset();
			Time.Reset();
			Input.Reset();
			Screen.Reset();
			Random.Reset();
			Triggers.Reset();
			GUI.Reset();
			Event.current = null;
			Vectrosity.VectorLine.live.Clear();
		}

		// ---- scene and objects ----------------------------------------------------------------

		public static void LoadScene(Action build)
		{
			building = true;
			try { build(); }
			finally { building = false; }
			loaded = true;
			foreach (MonoBehaviour b in behaviours.ToArray()) Awake(b);
		}

		internal static void RegisterObject(GameObject go)
		{
			go.order = objectCounter++;
			objects.Add(go);
		}

		internal static void ComponentAdded(Component c)
		{
			Triggers.Added(c);
			MonoBehaviour b = c as MonoBehaviour;
			if ((object)b == null) return;
			Messages m = new Messages { ordinal = behaviours.Count + 1 };
			for (int i = 0; i < messageNames.Length; i++) m.methods[i] = FindMessage(b.GetType(), i);
			messages[b] = m;
			behaviours.Add(b);
			if (loaded && !building && !cloning) Awake(b);
		}

		static MethodInfo FindMessage(Type t, int index)
		{
			MethodInfo m;
			if (methodCache[index].TryGetValue(t, out m)) return m;
			for (Type k = t; k != null && k != typeof(MonoBehaviour); k = k.BaseType)
			{
				m = k.GetMethod(messageNames[index], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null) break;
			}
			methodCache[index][t] = m;
			return m;
		}

		static void Awake(MonoBehaviour b)
		{
			if (b.awoken || b.destroyed || !b.gameObject.activeInHierarchy) return;
			b.awoken = true;
			Send(b, 0);
		}

		internal static void ActivateHierarchy(GameObject go)
		{
			if (!loaded || building || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour b) Awake(b);
			foreach (Transform t in go.transform.children.ToArray()) ActivateHierarchy(t.gameObject);
		}

		static void Send(MonoBehaviour b, int index)
		{
			Messages m;
			if (!messages.TryGetValue(b, out m) || m.methods[index] == null) return;
			try
			{
				object r = m.methods[index].Invoke(b, null);
				if (r is IEnumerator e) StartCoroutine(b, e);
			}
			catch (TargetInvocationException e) { ReportException(e.InnerException ?? e); }
			catch (Exception e) { ReportException(e); }
		}

		internal static void ReportException(Exception e)
		{
			ExceptionCount++;
			Console.Error.WriteLine(e.ToString());
		}

		internal static void QueueDestroy(Object obj)
		{
			if ((object)obj != null && !destroyQueue.Contains(obj)) destroyQueue.Add(obj);
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if ((object)go != null)
			{
				foreach (Transform t in go.transform.children.ToArray()) DestroyNow(t.gameObject);
				foreach (Component c in go.components) { c.destroyed = true; RemoveBehaviour(c); }
				go.destroyed = true;
				Transform p = go.transform.parentValue;
				if ((object)p != null) p.children.Remove(go.transform);
				objects.Remove(go);
				return;
			}
			Component comp = obj as Component;
			if ((object)comp != null)
			{
				if (comp is Transform) { DestroyNow(comp.gameObject); return; }
				comp.destroyed = true;
				comp.gameObject.components.Remove(comp);
				RemoveBehaviour(comp);
				return;
			}
			obj.destroyed = true;
		}

		static void RemoveBehaviour(Component c)
		{
			if (c is MonoBehaviour b)
			{
				behaviours.Remove(b);
				messages.Remove(b);
			}
		}

		static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		// Shallow copy of the object; for a game object, of its hierarchy and components
		internal static Object Clone(Object original)
		{
			GameObject go = original as GameObject;
			if ((object)go != null)
			{
				GameObject c = CloneObject(go, null);
				c.name = go.name + "(Clone)";
				return c;
			}
			Component comp = original as Component;
			if ((object)comp != null)
			{
				int index = comp.gameObject.components.IndexOf(comp);
				GameObject c = CloneObject(comp.gameObject, null);
				c.name = comp.gameObject.name + "(Clone)";
				return c.components[index];
			}
			Object o = (Object)memberwiseClone.Invoke(original, null);
			o.name = original.name + "(Clone)";
			return o;
		}

		static GameObject CloneObject(GameObject go, Transform parent)
		{
			GameObject c = new GameObject(go.name);
			c.tag = go.tag;
			c.activeSelfValue = go.activeSelfValue;
			if ((object)parent != null) c.transform.SetParent(parent, false);
			c.transform.localPosition = go.transform.localPosition;
			c.transform.localRotation = go.transform.localRotation;
			c.transform.localScale = go.transform.localScale;
			cloning = true;
			try
			{
				foreach (Component k in go.components)
				{
					if (k is Transform) continue;
					// The components are copied with MemberwiseClone, so list and array fields
					// stay shared with the original, and fields that point at objects of the
					// original hierarchy still point there. Unity's Instantiate instead copies
					// serialized fields and remaps references inside the cloned hierarchy to the
					// new copies.
					Component copy = (Component)memberwiseClone.Invoke(k, null);
					copy.go = c;
					if (copy is MonoBehaviour b) { b.awoken = false; b.started = false; }
					c.components.Add(copy);
					ComponentAdded(copy);
				}
			}
			finally { cloning = false; }
			foreach (Transform t in go.transform.children) CloneObject(t.gameObject, c.transform);
			return c;
		}

		internal static void AwakeClone(Object clone)
		{
			GameObject go = clone as GameObject;
			if ((object)go == null && clone is Component comp) go = comp.gameObject;
			if ((object)go != null) ActivateHierarchy(go);
		}

		// Unity finds active objects only; an inactive one at the path is returned when no active one is
		internal static GameObject FindObject(string path, bool placeholder)
		{
			if (string.IsNullOrEmpty(path)) return null;
			bool absolute = path.StartsWith("/");
			string[] parts = path.Trim('/').Split('/');
			GameObject inactive = null;
			foreach (GameObject go in objects)
			{
				if (go.destroyed || go.name != parts[parts.Length - 1] || !PathMatches(go, parts, absolute)) continue;
				if (go.activeInHierarchy) return go;
				if ((object)inactive == null) inactive = go;
			}
			if ((object)inactive != null) return inactive;
			GameObject p;
			if (placeholders.TryGetValue(path, out p)) return p;
			if (!placeholder) return null;
			p = new GameObject(parts[parts.Length - 1]);
			objects.Remove(p);
			placeholders[path] = p;
			Console.Error.WriteLine("placeholder for missing scene object " + path);
			return p;
		}

		static bool PathMatches(GameObject go, string[] parts, bool absolute)
		{
			Transform t = go.transform;
			for (int i = parts.Length - 1; i >= 0; i--)
			{
				if ((object)t == null || t.gameObject.name != parts[i]) return false;
				t = t.parentValue;
			}
			return !absolute || (object)t == null;
		}

		internal static GameObject[] FindWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in objects) if (go.tag == tag && go.activeInHierarchy) list.Add(go);
			return list.ToArray();
		}

		internal static void SoundPlayed(string name) { sounds.Add(name); }

		// ---- coroutines -----------------------------------------------------------------------

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner };
			if (routine == null) { c.done = true; return c; }
			c.stack.Push(routine);
			Step(c);
			if (!c.done) coroutines.Add(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.wait = null;
			c.frame = frameCount;
			while (true)
			{
				IEnumerator top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e)
				{
					ReportException(e);
					c.done = true;
					return;
				}
				if (!more)
				{
					c.stack.Pop();
					if (c.stack.Count == 0) { c.done = true; return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
				if (y is WaitForSeconds w) c.resumeTime = Time.timeValue + w.seconds;
				c.wait = y;
				return;
			}
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
				object w = c.wait;
				if (endOfFrame)
				{
					if (w is WaitForEndOfFrame) Step(c);
					continue;
				}
				if (w is WaitForEndOfFrame || c.frame == frameCount) continue;
				if (w is WaitForSeconds && Time.timeValue < c.resumeTime - 1E-06) continue;
				if (w is AsyncOperation op && !op.isDone) continue;
				if (w is Coroutine other && !other.done) continue;
				Step(c);
			}
			coroutines.RemoveAll(c => c.done);
		}

		// ---- frames ---------------------------------------------------------------------------

		public static void Frames(int n)
		{
			for (int i = 0; i < n && !quitRequested; i++) Frame();
		}

		static bool Runs(MonoBehaviour b)
		{
			return !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy;
		}

		static void Frame()
		{
			frameCount++;
			List<Event> events = inputFrames.Count > 0 ? inputFrames.Dequeue() : new List<Event>();
			Input.buttonsDown = new bool[3];
			Input.scroll = Vector2.zero;
			foreach (Event e in events)
			{
				if (e.type == EventType.KeyDown || e.type == EventType.KeyUp) continue;
				Input.guiMouse = e.screenMouse;
				if (e.type == EventType.MouseDown) { Input.buttons[e.button] = true; Input.buttonsDown[e.button] = true; }
				if (e.type == EventType.MouseUp) Input.buttons[e.button] = false;
			}
			double dt = Time.FrameDelta();
			// the frames run as fast as they can, but the servers answer in real time: while a request is out,
			// a frame takes as long on the clock as it does in the game
			if (Networking.UnityWebRequest.InFlight)
			{
				var clock = System.Diagnostics.Stopwatch.StartNew();
				while (Networking.UnityWebRequest.InFlight && clock.Elapsed.TotalSeconds < dt) System.Threading.Thread.Sleep(1);
			}
			Time.deltaValue = (float)dt;
			Time.timeValue += dt;

			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (!b.started && Runs(b))
				{
					b.started = true;
					Send(b, 1);
				}
			}
			while (fixedTime + fixedDeltaTime <= Time.timeValue + 1E-06)
			{
				fixedTime += fixedDeltaTime;
				Each(2);
				Triggers.Step();
			}
			Each(3);
			RunCoroutines(false);
			Each(4);
			Gui(events);
			RunCoroutines(true);
			// Queued destroys run at the very end of the frame, after OnGUI and the end-of-frame
			// coroutines, so a destroyed object still gets those calls in this frame. Unity
			// carries out destroys after the Update loop, before rendering.
			foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
			destroyQueue.Clear();
		}

		static void Each(int index)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.started && Runs(b)) Send(b, index);
		}

		static void Gui(List<Event> events)
		{
			List<MonoBehaviour> order = new List<MonoBehaviour>();
			foreach (MonoBehaviour b in behaviours)
			{
				Messages m = messages[b];
				if (m.methods[5] != null && b.started && Runs(b)) order.Add(b);
			}
			// drawn from the highest depth down; input goes the other way
			List<MonoBehaviour> paint = new List<MonoBehaviour>(order);
			paint.Sort((a, c) =>
			{
				int d = messages[c].guiDepth.CompareTo(messages[a].guiDepth);
				return d != 0 ? d : messages[a].ordinal.CompareTo(messages[c].ordinal);
			});
			List<MonoBehaviour> input = new List<MonoBehaviour>(paint);
			input.Reverse();

			foreach (Event e in events)
			{
				Event.current = e;
				bool up = e.type == EventType.MouseUp;
				foreach (int id in GUI.windowOrder.ToArray())
				{
					if (e.type == EventType.Used) break;
					GuiWindow w;
					if (!GUI.windows.TryGetValue(id, out w) || !w.seen) continue;
					bool down = e.type == EventType.MouseDown && w.rect.Contains(e.screenMouse);
					try { GUI.CallWindow(w); }
					catch (Exception x) { ReportException(x); }
					// a press on the window's bare area brings it to the front and goes on to the
					// scripts below, as a caliper placed on a window's image needs
					if (down) GUI.BringWindowToFront(id);
				}
				foreach (MonoBehaviour b in input)
				{
					if (e.type == EventType.Used) break;
					CallOnGui(b);
				}
				// a control that vanished while pressed does not keep the mouse
				if (up) GUI.hotControl = 0;
			}

			// OnGUI gets only the frame's input events and this one Repaint. Unity also sends a
			// Layout event before each of them, which this stub never does.
			Event repaint = new Event { type = EventType.Repaint, screenMouse = Input.guiMouse };
			Event.current = repaint;
			GUI.records = new List<GuiRecord>();
			GUI.hoverTooltip = "";
			foreach (GuiWindow w in GUI.windows.Values) w.seen = false;
			foreach (MonoBehaviour b in paint) CallOnGui(b);
			int[] back = GUI.windowOrder.ToArray();
			Array.Reverse(back);
			foreach (int id in back)
			{
				GuiWindow w;
				if (!GUI.windows.TryGetValue(id, out w) || !w.seen) continue;
				repaint.type = EventType.Repaint;
				try { GUI.CallWindow(w); }
				catch (Exception x) { ReportException(x); }
			}
			foreach (GuiWindow w in new List<GuiWindow>(GUI.windows.Values))
			{
				if (w.seen) continue;
				GUI.windows.Remove(w.id);
				GUI.windowOrder.Remove(w.id);
			}
			GUI.lastRecords = GUI.records;
			GUI.lastHoverTooltip = GUI.hoverTooltip;
			Event.current = null;
		}

		static void CallOnGui(MonoBehaviour b)
		{
			Messages m = messages[b];
			GUI.BeginCall(m.ordinal);
			GUI.depth = m.guiDepth;
			Send(b, 5);
			m.guiDepth = GUI.depth;
		}

		// ---- console --------------------------------------------------------------------------

		public static void RunConsole(TextReader input, TextWriter output)
		{
			string line;
			while (!quitRequested && (line = input.ReadLine()) != null)
			{
				string r = Command(line);
				if (r.Length > 0) output.WriteLine(r);
				output.Flush();
			}
		}

		public static string Command(string line)
		{
			TextWriter saved = Out;
			StringWriter sw = new StringWriter();
			Out = sw;
			string r;
			try { r = Run(line.Trim()); }
			finally { Out = saved; }
			string printed = sw.ToString().TrimEnd('\n', '\r');
			if (printed.Length > 0) r = r.Length > 0 ? printed + "\n" + r : printed;
			return r;
		}

		static string Run(string line)
		{
			if (line.Length == 0 || line.StartsWith("#")) return "";
			int sp = line.IndexOf(' ');
			string cmd = sp < 0 ? line : line.Substring(0, sp);
			string rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
			string[] a = rest.Length == 0 ? new string[0] : rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			float f1, f2, f3, f4;
			switch (cmd)
			{
				case "frames":
					int n;
					if (a.Length != 1 || !int.TryParse(a[0], out n)) return "usage: frames N";
					Frames(n);
					return "";
				case "quit":
					// as closing the player's window: the wantsToQuit handlers may cancel it
					Application.Quit();
					return "";
				case "screen":
					return ScreenText();
				case "click":
					if (a.Length == 2 && Num(a[0], out f1) && Num(a[1], out f2)) return Click(new Vector2(f1, f2), "");
					// a control that takes clicks comes before a label or box with the same text
					GuiRecord hit = null;
					foreach (GuiRecord g in GUI.lastRecords)
					{
						if (g.text != rest && g.tooltip != rest && GuiRecord.OneLine(g.text) != rest && GuiRecord.OneLine(g.tooltip) != rest) continue;
						if (hit == null) hit = g;
						if (g.Clickable) { hit = g; break; }
					}
					if (hit == null) return "no control \"" + rest + "\"";
					return Click(new Vector2(hit.rect.x + hit.rect.width / 2f, hit.rect.y + hit.rect.height / 2f), hit.ToString());
				case "drag":
					if (a.Length != 4 || !Num(a[0], out f1) || !Num(a[1], out f2) || !Num(a[2], out f3) || !Num(a[3], out f4))
						return "usage: drag X1 Y1 X2 Y2";
					return Drag(new Vector2(f1, f2), new Vector2(f3, f4));
				case "key":
					return Key(a);
				case "type":
					List<Event> chars = new List<Event>();
					foreach (char c in rest) chars.Add(new Event { type = EventType.KeyDown, character = c, screenMouse = Input.guiMouse });
					inputFrames.Enqueue(chars);
					Frames(1);
					return "";
				case "inspect":
					return a.Length == 2 ? Inspect(a[0], a[1]) : "usage: inspect PATH Component.field";
				case "send":
					return a.Length >= 2 ? SendCommand(a[0], a[1], a.Length > 2 ? string.Join(" ", a, 2, a.Length - 2) : null) : "usage: send PATH METHOD [ARG]";
			}
			return "unknown command " + cmd;
		}

		static bool Num(string s, out float f) { return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f); }

		static string ScreenText()
		{
			StringBuilder sb = new StringBuilder();
			foreach (GuiRecord g in GUI.lastRecords) sb.AppendLine(g.ToString());
			foreach (Vectrosity.VectorLine l in Vectrosity.VectorLine.live)
				if (l.active) sb.AppendLine("line \"" + l.name + "\" " + l.PointCount + " points");
			sb.AppendLine("tooltip: " + GuiRecord.OneLine(GUI.lastHoverTooltip));
			foreach (string s in sounds) sb.AppendLine("sound: " + s);
			sounds.Clear();
			return sb.ToString().TrimEnd('\n', '\r');
		}

		static Event MouseEvent(EventType t, Vector2 p)
		{
			return new Event { type = t, screenMouse = p, button = 0 };
		}

		// the pointer moves to the point first, as a real mouse does
		// a person moves the pointer, the screen repaints (tooltips follow it), then presses
		static int MoveAndPress(Vector2 p)
		{
			int n = 1;
			Vector2 from = Input.guiMouse;
			if (from.x != p.x || from.y != p.y)
			{
				Event move = MouseEvent(EventType.MouseMove, p);
				move.delta = p - from;
				inputFrames.Enqueue(new List<Event> { move });
				n++;
			}
			inputFrames.Enqueue(new List<Event> { MouseEvent(EventType.MouseDown, p) });
			return n;
		}

		static string Click(Vector2 p, string what)
		{
			int n = MoveAndPress(p);
			inputFrames.Enqueue(new List<Event> { MouseEvent(EventType.MouseUp, p) });
			Frames(n + 1);
			return what.Length > 0 ? "clicked " + what : "";
		}

		static string Drag(Vector2 from, Vector2 to)
		{
			const int steps = 4;
			int n = MoveAndPress(from);
			Vector2 last = from;
			for (int i = 1; i <= steps; i++)
			{
				Vector2 p = from + (to - from) * ((float)i / steps);
				Event e = MouseEvent(EventType.MouseDrag, p);
				e.delta = p - last;
				last = p;
				inputFrames.Enqueue(new List<Event> { e });
			}
			inputFrames.Enqueue(new List<Event> { MouseEvent(EventType.MouseUp, to) });
			Frames(n + steps + 1);
			return "";
		}

		static string Key(string[] a)
		{
			if (a.Length == 0) return "usage: key NAME [shift] [ctrl]";
			KeyCode k = Event.ParseKey(a[0]);
			if (k == KeyCode.None || int.TryParse(a[0], out _) && a[0].Length > 1) return "unknown key " + a[0];
			bool shift = Array.IndexOf(a, "shift") > 0, ctrl = Array.IndexOf(a, "ctrl") > 0;
			Event down = new Event { type = EventType.KeyDown, keyCode = k, shift = shift, control = ctrl, screenMouse = Input.guiMouse };
			Event up = new Event { type = EventType.KeyUp, keyCode = k, shift = shift, control = ctrl, screenMouse = Input.guiMouse };
			inputFrames.Enqueue(new List<Event> { down, up });
			Frames(1);
			return "";
		}

		static string Inspect(string path, string expr)
		{
			GameObject go = FindObject(path, false);
			if ((object)go == null) return "no object " + path;
			int dot = expr.IndexOf('.');
			string compName = dot < 0 ? expr : expr.Substring(0, dot);
			object value = compName == "GameObject" ? go : (object)go.GetComponent(compName);
			if (value == null) return "no component " + compName + " on " + path;
			if (dot < 0) return Show(value);
			foreach (string part in expr.Substring(dot + 1).Split('.'))
			{
				string name = part;
				int index = -1;
				int br = part.IndexOf('[');
				if (br >= 0)
				{
					name = part.Substring(0, br);
					if (!int.TryParse(part.Substring(br + 1).TrimEnd(']'), out index)) return "bad index in " + part;
				}
				if (value == null) return "null before " + name;
				object next;
				if (!Member(value, name, out next)) return "no member " + name + " in " + value.GetType().Name;
				value = next;
				if (index >= 0)
				{
					IList list = value as IList;
					if (list == null) return name + " is not an array";
					if (index >= list.Count) return "index " + index + " out of range (length " + list.Count + ")";
					value = list[index];
				}
			}
			return Show(value);
		}

		static bool Member(object obj, string name, out object value)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
			for (Type t = obj.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, flags | BindingFlags.DeclaredOnly);
				if (f != null) { value = f.GetValue(obj); return true; }
				PropertyInfo p = t.GetProperty(name, flags | BindingFlags.DeclaredOnly);
				if (p != null && p.GetIndexParameters().Length == 0) { value = p.GetValue(obj); return true; }
			}
			value = null;
			return false;
		}

		static string Show(object v)
		{
			if (v == null) return "null";
			if (v is Object o) return (object)o == null || o.destroyed ? "null" : o.name;
			if (v is string s) return s;
			if (v is IList list) return "length " + list.Count;
			if (v is float f) return f.ToString("R", CultureInfo.InvariantCulture);
			if (v is double d) return d.ToString("R", CultureInfo.InvariantCulture);
			if (v is IFormattable fm) return fm.ToString(null, CultureInfo.InvariantCulture);
			return v.ToString();
		}

		static string SendCommand(string path, string method, string arg)
		{
			GameObject go = FindObject(path, false);
			if ((object)go == null) return "no object " + path;
			bool received = false;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour)) continue;
				MethodInfo m = null;
				for (Type t = c.GetType(); t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach (MethodInfo k in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (k.Name == method && k.GetParameters().Length <= 1) { m = k; break; }
				}
				if (m == null) continue;
				received = true;
				ParameterInfo[] ps = m.GetParameters();
				object[] args = ps.Length == 0 ? null : new object[] { Convert(arg, ps[0].ParameterType) };
				try
				{
					object r = m.Invoke(c, args);
					if (r is IEnumerator e) StartCoroutine((MonoBehaviour)c, e);
				}
				catch (TargetInvocationException e) { ReportException(e.InnerException ?? e); }
				catch (Exception e) { ReportException(e); }
			}
			return received ? "" : "SendMessage " + method + " has no receiver!";
		}

		static object Convert(string arg, Type t)
		{
			if (arg == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
			if (t == typeof(string) || t == typeof(object)) return arg;
			return System.Convert.ChangeType(arg, t, CultureInfo.InvariantCulture);
		}
	}
}
