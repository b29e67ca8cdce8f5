// Stand-in for the Vectrosity line asset: lines keep their points, colours, width and state; drawing is a no-op.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Vectrosity
{
	public enum LineType { Continuous }

	public enum Joins { Fill, Weld, None }

	public class VectorLine
	{
		// live lines, in creation order, for the console's screen listing
		internal static readonly List<VectorLine> live = new List<VectorLine>();

		List<Color32> colors = new List<Color32>();
		bool is2D;

		/// <summary>
		/// The texture, line type and joins arguments are ignored here, and the 3D constructor does
		/// the same, while Vectrosity uses them to build the line's mesh.
		/// </summary>
		public VectorLine(string name, List<Vector2> points, Texture texture, float width, LineType lineType, Joins joins)
		{
			this.name = name;
			points2 = points;
			is2D = true;
			lineWidth = width;
			live.Add(this);
		}

		public VectorLine(string name, List<Vector3> points, Texture texture, float width, LineType lineType, Joins joins)
		{
			this.name = name;
			points3 = points;
			lineWidth = width;
			live.Add(this);
		}

		public string name { get; set; }
		public List<Vector2> points2 { get; set; }
		public List<Vector3> points3 { get; set; }
		public bool active { get; set; } = true;
		public float lineWidth { get; set; }
		public int drawDepth { get; set; }

		internal int PointCount { get { return is2D ? (points2 == null ? 0 : points2.Count) : (points3 == null ? 0 : points3.Count); } }

		int SegmentCount { get { return Math.Max(0, PointCount - 1); } }

		public void SetColor(Color color) { SetColor(color, 0, SegmentCount - 1); }

		public void SetColor(Color color, int startIndex, int endIndex)
		{
			Fit();
			for (int i = Math.Max(0, startIndex); i <= endIndex && i < colors.Count; i++) colors[i] = color;
		}

		public void SetColors(List<Color32> lineColors)
		{
			Fit();
			for (int i = 0; i < lineColors.Count && i < colors.Count; i++) colors[i] = lineColors[i];
		}

		void Fit()
		{
			while (colors.Count < SegmentCount) colors.Add(new Color32(255, 255, 255, 255));
			if (colors.Count > SegmentCount) colors.RemoveRange(SegmentCount, colors.Count - SegmentCount);
		}

		public void Draw() { }
		public void Draw3DAuto() { }

		public void MakeRect(Rect rect) { MakeRect(new Vector2(rect.xMin, rect.yMin), new Vector2(rect.xMax, rect.yMax)); }

		public void MakeRect(Vector2 bottomLeft, Vector2 topRight)
		{
			Vector2[] p = {
				bottomLeft, new Vector2(topRight.x, bottomLeft.y), topRight, new Vector2(bottomLeft.x, topRight.y), bottomLeft
			};
			if (PointCount < 5) { Debug.Log("VectorLine.MakeRect: The line must have at least 5 points"); return; }
			for (int i = 0; i < 5; i++) Set(i, p[i]);
		}

		public void MakeCircle(Vector2 origin, float radius)
		{
			int segments = SegmentCount;
			for (int i = 0; i <= segments; i++)
			{
				double a = 2 * Math.PI * i / Math.Max(1, segments);
				Set(i, new Vector2(origin.x + radius * (float)Math.Cos(a), origin.y + radius * (float)Math.Sin(a)));
			}
		}

		public void MakeCurve(Vector2[] curvePoints, int segments)
		{
			// anchor1, control1, anchor2, control2
			if (curvePoints.Length != 4 || PointCount < segments + 1) { Debug.Log("VectorLine.MakeCurve: needs 4 points and room for the segments"); return; }
			Vector2 a1 = curvePoints[0], c1 = curvePoints[1], a2 = curvePoints[2], c2 = curvePoints[3];
			for (int i = 0; i <= segments; i++)
			{
				float t = (float)i / segments, u = 1f - t;
				Set(i, a1 * (u * u * u) + c1 * (3f * u * u * t) + c2 * (3f * u * t * t) + a2 * (t * t * t));
			}
		}

		public void MakeSpline(Vector2[] splinePoints, bool loop) { MakeSpline(splinePoints, SegmentCount, 0, loop); }

		public void MakeSpline(Vector3[] splinePoints, int segments, bool loop)
		{
			Vector3[] p = Spline(splinePoints, segments, loop);
			if (p == null || PointCount < p.Length) { Debug.Log("VectorLine.MakeSpline: the line has too few points"); return; }
			for (int i = 0; i < p.Length; i++) Set(i, p[i]);
		}

		public void MakeSpline(Vector2[] splinePoints, int segments, int index, bool loop)
		{
			Vector3[] v = new Vector3[splinePoints.Length];
			for (int i = 0; i < v.Length; i++) v[i] = splinePoints[i];
			Vector3[] p = Spline(v, segments, loop);
			if (p == null || PointCount < index + p.Length) { Debug.Log("VectorLine.MakeSpline: the line has too few points"); return; }
			for (int i = 0; i < p.Length; i++) Set(index + i, p[i]);
		}

		// Catmull-Rom through the points, segments + 1 points evenly spread over the sections
		static Vector3[] Spline(Vector3[] pts, int segments, bool loop)
		{
			int n = pts.Length;
			if (n < 2 || segments < 1) return null;
			int sections = loop ? n : n - 1;
			Vector3[] r = new Vector3[segments + 1];
			for (int i = 0; i <= segments; i++)
			{
				float pos = (float)i / segments * sections;
				int k = Math.Min((int)pos, sections - 1);
				float t = pos - k;
				Vector3 p0 = At(pts, k - 1, loop), p1 = At(pts, k, loop), p2 = At(pts, k + 1, loop), p3 = At(pts, k + 2, loop);
				float t2 = t * t, t3 = t2 * t;
				r[i] = (p1 * 2f + (p2 - p0) * t + (p0 * 2f - p1 * 5f + p2 * 4f - p3) * t2 + (p1 * 3f - p0 - p2 * 3f + p3) * t3) * 0.5f;
			}
			return r;
		}

		static Vector3 At(Vector3[] p, int i, bool loop)
		{
			int n = p.Length;
			if (loop) return p[((i % n) + n) % n];
			return p[Math.Max(0, Math.Min(n - 1, i))];
		}

		void Set(int i, Vector3 p)
		{
			if (is2D) points2[i] = p;
			else points3[i] = p;
		}

		/// <summary>
		/// Only drops the line from the live list and clears the reference. Vectrosity's Destroy
		/// also destroys the game object that renders the line.
		/// </summary>
		public static void Destroy(ref VectorLine line)
		{
			if (line != null) live.Remove(line);
			line = null;
		}

		public static VectorLine SetLine(Color color, params Vector2[] points)
		{
			VectorLine line = new VectorLine("Line", new List<Vector2>(points), null, 1f, LineType.Continuous, Joins.None);
			line.SetColor(color);
			line.Draw();
			return line;
		}
	}
}
