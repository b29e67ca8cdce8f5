// Stand-in for the Unity engine's physics: trigger overlaps of sphere and capsule colliders and their OnTrigger messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
	}

	// Run by the player loop after each FixedUpdate: each pair of active colliders with a trigger
	// among them that overlaps gets OnTriggerEnter on its first step, OnTriggerStay while it
	// overlaps and OnTriggerExit when it ends, on the scripts of both objects (and of the objects
	// with their Rigidbody). Colliders of the same Rigidbody don't meet, as in Unity
	internal static class Triggers
	{
		static List<Collider> colliders = new List<Collider>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();

		internal static void Reset()
		{
			colliders = new List<Collider>();
			touching = new HashSet<(Collider, Collider)>();
		}

		internal static void Added(Component c)
		{
			if (c is Collider k) colliders.Add(k);
		}

		static bool Active(Collider c)
		{
			return !c.destroyed && c.gameObject.activeInHierarchy;
		}

		// Both kinds as a sphere at the object's position: Unity's default radius 0.5 times the
		// largest scale component
		static float Radius(Collider c)
		{
			Vector3 s = c.transform.lossyScale;
			return 0.5f * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
		}

		static Rigidbody Body(Collider c)
		{
			for (Transform t = c.transform; (object)t != null; t = t.parent)
			{
				Rigidbody r = t.gameObject.GetComponent<Rigidbody>();
				if ((object)r != null) return r;
			}
			return null;
		}

		internal static void Step()
		{
			colliders.RemoveAll(c => c.destroyed);
			List<Collider> active = colliders.FindAll(Active);
			List<Vector3> pos = active.ConvertAll(c => c.transform.position);
			List<float> rad = active.ConvertAll(Radius);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < active.Count; i++)
			{
				if (!active[i].isTrigger) continue;
				Rigidbody bi = Body(active[i]);
				for (int j = 0; j < active.Count; j++)
				{
					if (j == i || (active[j].isTrigger && j < i)) continue;
					float r = rad[i] + rad[j];
					if ((pos[i] - pos[j]).sqrMagnitude > r * r) continue;
					Rigidbody bj = Body(active[j]);
					if ((object)bi != null && (object)bi == (object)bj) continue;
					now.Add((active[i], active[j]));
				}
			}
			foreach ((Collider, Collider) p in now) Send(p, touching.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach ((Collider, Collider) p in touching)
				if (!now.Contains(p) && Active(p.Item1) && Active(p.Item2)) Send(p, "OnTriggerExit");
			touching = now;
		}

		static void Send((Collider, Collider) p, string message)
		{
			Send(p.Item1, p.Item2, message);
			Send(p.Item2, p.Item1, message);
		}

		static void Send(Collider c, Collider other, string message)
		{
			GameObject go = c.gameObject;
			Rigidbody r = Body(c);
			Send(go, other, message);
			if ((object)r != null && (object)r.gameObject != (object)go) Send(r.gameObject, other, message);
		}

		static void Send(GameObject go, Collider other, string message)
		{
			foreach (Component k in go.components.ToArray())
			{
				MonoBehaviour b = k as MonoBehaviour;
				if ((object)b == null || b.destroyed || !b.awoken || !go.activeInHierarchy) continue;
				MethodInfo m = Find(b.GetType(), message);
				if (m == null) continue;
				try
				{
					object o = m.Invoke(b, new object[] { other });
					if (o is IEnumerator e) b.StartCoroutine(e);
				}
				catch (TargetInvocationException e) { Player.ReportException(e.InnerException ?? e); }
				catch (Exception e) { Player.ReportException(e); }
			}
		}

		static MethodInfo Find(Type t, string message)
		{
			MethodInfo m;
			if (methodCache.TryGetValue((t, message), out m)) return m;
			for (Type k = t; k != null && k != typeof(MonoBehaviour); k = k.BaseType)
			{
				m = k.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, new[] { typeof(Collider) }, null);
				if (m != null) break;
			}
			methodCache[(t, message)] = m;
			return m;
		}
	}
}
