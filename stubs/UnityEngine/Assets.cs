// Stand-in for the Unity engine: meshes, renderers, cameras, particles, audio, textures and Resources.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Mesh : Object
	{
		Vector3[] m_vertices = new Vector3[0];
		Color[] m_colors = new Color[0];

		public Mesh() { }

		public Vector3[] vertices { get { return (Vector3[])m_vertices.Clone(); } set { m_vertices = value == null ? new Vector3[0] : (Vector3[])value.Clone(); } }
		public int vertexCount { get { return m_vertices.Length; } }
		public Color[] colors { get { return (Color[])m_colors.Clone(); } set { m_colors = value == null ? new Color[0] : (Color[])value.Clone(); } }
	}

	public class MeshFilter : Component
	{
		Mesh m_mesh;
		bool m_instanced;

		// As in Unity, reading mesh gives this filter its own copy of the shared mesh
		public Mesh mesh
		{
			get
			{
				if (!m_instanced && (object)m_mesh != null)
				{
					Mesh copy = new Mesh();
					copy.name = m_mesh.name + " Instance";
					copy.vertices = m_mesh.vertices;
					copy.colors = m_mesh.colors;
					m_mesh = copy;
					m_instanced = true;
				}
				return m_mesh;
			}
			set { m_mesh = value; m_instanced = true; }
		}

		public Mesh sharedMesh { get { return m_mesh; } set { m_mesh = value; m_instanced = false; } }
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		/// <summary>
		/// Every read returns the same Material instance, which is shared with nothing else.
		/// Unity's Renderer.material makes a copy of the shared material for the renderer on first
		/// access.
		/// </summary>
		public Material material { get; set; } = new Material();

		public Bounds bounds
		{
			get
			{
				MeshFilter mf = GetComponent<MeshFilter>();
				if ((object)mf == null || (object)mf.sharedMesh == null || mf.sharedMesh.vertexCount == 0)
					return new Bounds(transform.position, Vector3.zero);
				Vector3[] v = mf.sharedMesh.vertices;
				Vector3 min = transform.TransformPoint(v[0]), max = min;
				foreach (Vector3 p in v)
				{
					Vector3 w = transform.TransformPoint(p);
					min = new Vector3(Math.Min(min.x, w.x), Math.Min(min.y, w.y), Math.Min(min.z, w.z));
					max = new Vector3(Math.Max(max.x, w.x), Math.Max(max.y, w.y), Math.Max(max.z, w.z));
				}
				return new Bounds((min + max) * 0.5f, max - min);
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Collider : Component
	{
		public bool isTrigger { get; set; }
	}

	public class CapsuleCollider : Collider
	{
	}

	public class SphereCollider : Collider
	{
	}

	public class Material : Object
	{
		public Material() { }
	}

	public class Camera : Behaviour
	{
		// Unity's defaults for a new camera: perspective, 60 degrees field of view, near plane 0.3
		const float fieldOfView = 60f;
		Rect m_rect = new Rect(0f, 0f, 1f, 1f);

		public Color backgroundColor { get; set; } = new Color(0.19215687f, 0.3019608f, 0.4745098f, 0f);
		public float orthographicSize { get; set; } = 5f;

		public Rect rect { get { return m_rect; } set { m_rect = value; } }

		public Rect pixelRect
		{
			get { return new Rect(m_rect.x * Screen.width, m_rect.y * Screen.height, m_rect.width * Screen.width, m_rect.height * Screen.height); }
			set { m_rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
		}

		/// <summary>
		/// The projection always uses perspective with the fixed 60 degree field of view, so
		/// orthographicSize never affects it. In Unity, orthographicSize applies when the camera is
		/// orthographic.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Rect pr = pixelRect;
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float t = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float aspect = pr.height == 0f ? 1f : pr.width / pr.height;
			float z = local.z == 0f ? 1E-06f : local.z;
			float nx = local.x / (z * t * aspect), ny = local.y / (z * t);
			return new Vector3(pr.x + (nx + 1f) * 0.5f * pr.width, pr.y + (ny + 1f) * 0.5f * pr.height, local.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Rect pr = pixelRect;
			float t = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float aspect = pr.height == 0f ? 1f : pr.width / pr.height;
			float nx = pr.width == 0f ? 0f : (position.x - pr.x) / pr.width * 2f - 1f;
			float ny = pr.height == 0f ? 0f : (position.y - pr.y) / pr.height * 2f - 1f;
			Vector3 local = new Vector3(nx * position.z * t * aspect, ny * position.z * t, position.z);
			return transform.position + transform.rotation * local;
		}
	}

	public class ParticleSystem : Component
	{
		internal int maxParticlesValue = 1000;
		List<Particle> particles = new List<Particle>();
		internal bool playing;

		public MainModule main { get { return new MainModule(this); } }

		public int GetParticles(Particle[] particles)
		{
			int n = Math.Min(particles.Length, this.particles.Count);
			for (int i = 0; i < n; i++) particles[i] = this.particles[i];
			return n;
		}

		public void SetParticles(Particle[] particles, int size)
		{
			this.particles = new List<Particle>();
			for (int i = 0; i < Math.Min(size, maxParticlesValue); i++) this.particles.Add(particles[i]);
		}

		public void Emit(int count)
		{
			for (int i = 0; i < count && particles.Count < maxParticlesValue; i++)
				particles.Add(new Particle { startColor = new Color32(255, 255, 255, 255) });
		}

		/// <summary>
		/// Play and Stop only set a flag. Nothing here moves particles or ages them out, as Unity's
		/// simulation would.
		/// </summary>
		public void Play() { playing = true; }
		public void Stop() { playing = false; }

		public struct MainModule
		{
			readonly ParticleSystem system;

			internal MainModule(ParticleSystem system) { this.system = system; }

			public int maxParticles { get { return system.maxParticlesValue; } set { system.maxParticlesValue = value; } }
		}

		public struct Particle
		{
			public Vector3 position { get; set; }
			public Vector3 rotation3D { get; set; }
			public Vector3 axisOfRotation { get; set; }
			public Color32 startColor { get; set; }
		}
	}

	public class AudioClip : Object
	{
		public AudioClip() { }
	}

	public class AudioSource : Behaviour
	{
		bool m_playing;

		// The source's clip is set in the Inspector; the object's name stands for it
		public void Play() { m_playing = true; Player.SoundPlayed(name); }
		public void Stop() { m_playing = false; }
		public void PlayOneShot(AudioClip clip, float volumeScale) { Player.SoundPlayed((object)clip == null ? name : clip.name); }
		/// <summary>
		/// This stays true from Play until Stop, because no clip plays to an end. In Unity, it
		/// turns false when a non-looping clip finishes.
		/// </summary>
		public bool isPlaying { get { return m_playing; } }
	}

	public enum AudioType { MPEG = 13 }

	public class Texture : Object
	{
		internal int w, h;

		public Texture() { }

		public int width { get { return w; } }
		public int height { get { return h; } }
	}

	public enum TextureFormat { ARGB32 = 5 }

	public class Texture2D : Texture
	{
		Color[] pixels;

		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
		{
			w = width;
			h = height;
			pixels = new Color[width * height];
		}

		public void SetPixels(Color[] colors, int miplevel)
		{
			if (colors.Length != pixels.Length) throw new ArgumentException("Array size must be at least width*height");
			Array.Copy(colors, pixels, colors.Length);
		}

		public Color[] GetPixels(int miplevel) { return (Color[])pixels.Clone(); }

		public void Apply() { }
	}

	public class TextAsset : Object
	{
		readonly byte[] m_bytes;

		internal TextAsset(byte[] data) { m_bytes = data; }

		public byte[] bytes { get { return (byte[])m_bytes.Clone(); } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(StripBom(m_bytes)); } }

		static byte[] StripBom(byte[] b)
		{
			if (b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF)
			{
				byte[] r = new byte[b.Length - 3];
				Array.Copy(b, 3, r, 0, r.Length);
				return r;
			}
			return b;
		}
	}

	public static class Resources
	{
		static string folder;

		/// <summary>
		/// Only text assets are found. They are files ending .txt or .bytes in the first Resources
		/// folder met while walking up from the app's base directory and then from the working
		/// directory. Unity loads any asset type from its built Resources folders.
		/// </summary>
		public static Object Load(string path)
		{
			string dir = Folder();
			if (dir == null) return null;
			foreach (string ext in new[] { ".txt", ".bytes" })
			{
				string f = Path.Combine(dir, path.Replace('/', Path.DirectorySeparatorChar) + ext);
				if (File.Exists(f))
				{
					TextAsset t = new TextAsset(File.ReadAllBytes(f));
					t.name = Path.GetFileName(path);
					return t;
				}
			}
			return null;
		}

		static string Folder()
		{
			if (folder != null) return folder;
			foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
			{
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
				{
					string r = Path.Combine(d.FullName, "Resources");
					if (Directory.Exists(r)) return folder = r;
				}
			}
			return null;
		}
	}
}
