// Stand-in for the Unity engine: objects, game objects, components and the transform hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string m_name = "";
		internal bool destroyed;

		public string name
		{
			get
			{
				Component c = this as Component;
				return (object)c != null && (object)c.gameObject != null ? c.gameObject.name : m_name;
			}
			set
			{
				Component c = this as Component;
				if ((object)c != null && (object)c.gameObject != null) c.gameObject.name = value;
				else m_name = value ?? "";
			}
		}

		static bool IsDead(Object o) { return (object)o == null || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			if ((object)a == null || (object)b == null) return IsDead(a) && IsDead(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (other != null && (object)o == null) return false;
			return this == o;
		}

		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		// Destruction happens at the end of the frame, as in Unity
		public static void Destroy(Object obj) { Player.QueueDestroy(obj); }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			T clone = (T)Player.Clone(original);
			Transform t = TransformOf(clone);
			if ((object)t != null) { t.position = position; t.rotation = rotation; }
			Player.AwakeClone(clone);
			return clone;
		}

		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			T clone = (T)Player.Clone(original);
			Transform t = TransformOf(clone);
			if ((object)t != null) t.SetParent(parent, false);
			Player.AwakeClone(clone);
			return clone;
		}

		static Transform TransformOf(Object o)
		{
			GameObject go = o as GameObject;
			if ((object)go != null) return go.transform;
			Component c = o as Component;
			return (object)c != null ? c.transform : null;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal int order;
		Transform m_transform;

		public GameObject(string name)
		{
			this.name = name;
			m_transform = new Transform();
			m_transform.go = this;
			components.Add(m_transform);
			Player.RegisterObject(this);
		}

		public Transform transform { get { return m_transform; } }
		public string tag { get; set; } = "Untagged";
		public bool activeSelf { get { return activeSelfValue; } }

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || !activeSelfValue) return false;
				Transform p = m_transform.parent;
				return (object)p == null || p.gameObject.activeInHierarchy;
			}
		}

		/// <summary>
		/// Turning an object off only clears the flag here; Unity also calls OnDisable on the
		/// enabled scripts it deactivates.
		/// </summary>
		public void SetActive(bool value)
		{
			if (activeSelfValue == value) return;
			activeSelfValue = value;
			if (value) Player.ActivateHierarchy(this);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T t && !c.destroyed) return t;
			return default(T);
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components) if (!c.destroyed && c.GetType().Name == type) return c;
			return null;
		}

		public T[] GetComponentsInChildren<T>()
		{
			List<T> list = new List<T>();
			CollectInChildren(list, false);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			List<T> list = new List<T>();
			CollectInChildren(list, true);
			return list.Count > 0 ? list[0] : default(T);
		}

		void CollectInChildren<T>(List<T> list, bool firstOnly)
		{
			if (!activeInHierarchy) return;
			foreach (Component c in components)
			{
				if (c is T t && !c.destroyed)
				{
					list.Add(t);
					if (firstOnly) return;
				}
			}
			foreach (Transform child in m_transform.children)
			{
				child.gameObject.CollectInChildren(list, firstOnly);
				if (firstOnly && list.Count > 0) return;
			}
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.go = this;
			components.Add(c);
			Player.ComponentAdded(c);
			return c;
		}

		public static GameObject Find(string name) { return Player.FindObject(name, true); }

		public static GameObject[] FindGameObjectsWithTag(string tag) { return Player.FindWithTag(tag); }
	}

	public class Component : Object
	{
		internal GameObject go;

		public Transform transform { get { return go.transform; } }
		public GameObject gameObject { get { return go; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain flag in this stub: setting it calls no OnEnable or OnDisable, which Unity sends
		/// when enabled changes on an active object.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Player.StartCoroutine(this, routine); }

		public static void print(object message) { Debug.Log(message); }
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		internal Transform parentValue;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 m_localPosition = Vector3.zero;
		Quaternion m_localRotation = Quaternion.identity;
		Vector3 m_localScale = new Vector3(1f, 1f, 1f);

		internal Transform() { }

		public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }
		public Quaternion localRotation { get { return m_localRotation; } set { m_localRotation = value; } }
		public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; } }

		public Vector3 position
		{
			get { return (object)parentValue == null ? m_localPosition : parentValue.TransformPoint(m_localPosition); }
			set { m_localPosition = (object)parentValue == null ? value : parentValue.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return (object)parentValue == null ? m_localRotation : parentValue.rotation * m_localRotation; }
			set { m_localRotation = (object)parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return m_localRotation.eulerAngles; } set { m_localRotation = Quaternion.Euler(value); } }

		/// <summary>
		/// lossyScale, SetParent, TransformPoint and InverseTransformPoint are internal in this
		/// stub, though Unity exposes each of them publicly.
		/// </summary>
		internal Vector3 lossyScale
		{
			get { return (object)parentValue == null ? m_localScale : Vector3.Scale(parentValue.lossyScale, m_localScale); }
		}

		// Setting the parent keeps the world position, rotation and (approximately) scale, as in Unity
		public Transform parent { get { return parentValue; } set { SetParent(value, true); } }

		internal void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			Vector3 scale = lossyScale;
			if ((object)parentValue != null) parentValue.children.Remove(this);
			parentValue = p;
			if ((object)p != null) p.children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = (object)p == null ? new Vector3(1f, 1f, 1f) : p.lossyScale;
				m_localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			if ((object)p != null && gameObject.activeInHierarchy) Player.ActivateHierarchy(gameObject);
		}

		static float Div(float a, float b) { return b == 0f ? a : a / b; }

		internal Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = m_localRotation * Vector3.Scale(m_localScale, p) + m_localPosition;
			return (object)parentValue == null ? local : parentValue.TransformPoint(local);
		}

		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 local = (object)parentValue == null ? p : parentValue.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(m_localRotation) * (local - m_localPosition);
			return new Vector3(Div(v.x, m_localScale.x), Div(v.y, m_localScale.y), Div(v.z, m_localScale.z));
		}

		public void Translate(float x, float y, float z, Space relativeTo)
		{
			Vector3 v = new Vector3(x, y, z);
			position = relativeTo == Space.World ? position + v : position + rotation * v;
		}

		public void Rotate(Vector3 eulers) { m_localRotation = m_localRotation * Quaternion.Euler(eulers); }

		public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }

		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 f = worldPosition - position;
			if (f.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(f, worldUp);
		}

		/// <summary>
		/// An index out of range throws the list's ArgumentOutOfRangeException here; Unity throws
		/// its own exception for a child that is out of bounds.
		/// </summary>
		public Transform GetChild(int index) { return children[index]; }
	}

	public sealed class Coroutine
	{
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal MonoBehaviour owner;
		internal object wait;
		internal double resumeTime;
		internal bool done;
		internal int frame;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame
	{
	}

	public class AsyncOperation
	{
		/// <summary>
		/// Always true in this base class, while Unity's AsyncOperation reports whether the
		/// operation has really finished.
		/// </summary>
		public virtual bool isDone { get { return true; } }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}
}
