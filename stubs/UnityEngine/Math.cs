// Stand-in for the Unity engine's value types and maths: Vector2, Vector3, Quaternion, Color, Mathf,
// Random (one generator that the host seeds), LayerMask and the Range attribute.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2 (0, 0); } }

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2 (v.x, v.y);
		}

		public override string ToString () {
			return string.Format ("({0:0.##}, {1:0.##})", x, y);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			return a + (b - a) * Mathf.Clamp01 (t);
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 d = target - current;
			float length = (float)Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
			return length <= maxDistanceDelta || length == 0 ? target : current + d * (maxDistanceDelta / length);
		}

		public override string ToString () {
			return string.Format ("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion Euler (float x, float y, float z) {
			double cx = Math.Cos (x * Math.PI / 360), sx = Math.Sin (x * Math.PI / 360);
			double cy = Math.Cos (y * Math.PI / 360), sy = Math.Sin (y * Math.PI / 360);
			double cz = Math.Cos (z * Math.PI / 360), sz = Math.Sin (z * Math.PI / 360);
			return new Quaternion ((float)(sx * cy * cz + cx * sy * sz), (float)(cx * sy * cz - sx * cy * sz), (float)(cx * cy * sz - sx * sy * cz), (float)(cx * cy * cz + sx * sy * sz));
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color Lerp (Color a, Color b, float t) {
			t = Mathf.Clamp01 (t);
			return new Color (a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		public override string ToString () {
			return string.Format ("RGBA({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a);
		}
	}

	public static class Mathf {
		public static float Abs (float f) {
			return Math.Abs (f);
		}

		public static float Clamp01 (float f) {
			return f < 0 ? 0 : f > 1 ? 1 : f;
		}

		public static int RoundToInt (float f) {
			return (int)Math.Round (f);
		}

		public static float MoveTowards (float current, float target, float maxDelta) {
			return Math.Abs (target - current) <= maxDelta ? target : current + Math.Sign (target - current) * maxDelta;
		}
	}

	public static class Random {
		/// <summary>
		/// Seeded with 0, so runs repeat unless reseeded; Unity seeds its generator differently at
		/// startup.
		/// </summary>
		internal static System.Random generator = new System.Random (0);

		/// <summary>From min up to max, max excluded.</summary>
		public static int Range (int min, int max) {
			return min < max ? generator.Next (min, max) : min;
		}

		/// <summary>Between the two, in either order.</summary>
		public static float Range (float min, float max) {
			// Max is never returned, since NextDouble stays below 1; Unity's float Range can
			// return max.
			return min + (max - min) * (float)generator.NextDouble ();
		}

		public static Vector3 insideUnitSphere {
			get {
				while (true) {
					Vector3 v = new Vector3 (Range (-1f, 1f), Range (-1f, 1f), Range (-1f, 1f));
					if (v.x * v.x + v.y * v.y + v.z * v.z <= 1)
						return v;
				}
			}
		}
	}

	public static class LayerMask {
		// Unity's built-in layers, then the project's user layer "layer2" at 8.
		static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "layer2" };

		public static int NameToLayer (string layerName) {
			return Array.IndexOf (layers, layerName);
		}
	}

	public class RangeAttribute : Attribute {
		/// <summary>
		/// Min and max are dropped here; Unity's attribute keeps them as fields.
		/// </summary>
		public RangeAttribute (float min, float max) {
		}
	}
}
