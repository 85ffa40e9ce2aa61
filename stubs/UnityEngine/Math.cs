// Stand-in for the Unity engine: vectors, Quaternion, Color, Rect, Mathf and Random.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Its only instance fields are x and y, so a local can be assigned field by field.
	/// Equality allows a tiny difference, as Unity's does.
	/// </summary>
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero {
			get { return new Vector2 (0, 0); }
		}

		public float magnitude {
			get { return (float)Math.Sqrt (x * x + y * y); }
		}

		public void Normalize ()
		{
			float m = magnitude;
			this = m > 1e-5f ? new Vector2 (x / m, y / m) : zero;
		}

		public static Vector2 operator - (Vector2 a, Vector2 b)
		{
			return new Vector2 (a.x - b.x, a.y - b.y);
		}

		public static bool operator == (Vector2 a, Vector2 b)
		{
			Vector2 d = a - b;
			return d.x * d.x + d.y * d.y < 1e-10f;
		}

		public static bool operator != (Vector2 a, Vector2 b)
		{
			return !(a == b);
		}

		public static implicit operator Vector2 (Vector3 v)
		{
			return new Vector2 (v.x, v.y);
		}

		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3 (v.x, v.y, 0);
		}

		/// <summary>
		/// Equals goes through the tolerant == here, so two vectors that differ by a tiny amount
		/// are Equal, unlike Unity, whose Equals compares each component exactly and keeps the
		/// tolerance for == alone.
		/// </summary>
		public override bool Equals (object other)
		{
			return other is Vector2 v && this == v;
		}

		public override int GetHashCode ()
		{
			return x.GetHashCode () ^ y.GetHashCode ();
		}

		public override string ToString ()
		{
			return string.Format ("({0:0.00}, {1:0.00})", x, y);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero {
			get { return new Vector3 (0, 0, 0); }
		}

		public static Vector3 left {
			get { return new Vector3 (-1, 0, 0); }
		}

		public static Vector3 right {
			get { return new Vector3 (1, 0, 0); }
		}

		public float magnitude {
			get { return (float)Math.Sqrt (x * x + y * y + z * z); }
		}

		public void Normalize ()
		{
			float m = magnitude;
			this = m > 1e-5f ? new Vector3 (x / m, y / m, z / m) : zero;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static bool operator == (Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f;
		}

		public static bool operator != (Vector3 a, Vector3 b)
		{
			return !(a == b);
		}

		/// <summary>
		/// As with Vector2, Equals here shares the tolerance of ==, unlike Unity's exact
		/// comparison.
		/// </summary>
		public override bool Equals (object other)
		{
			return other is Vector3 v && this == v;
		}

		public override int GetHashCode ()
		{
			return x.GetHashCode () ^ y.GetHashCode () ^ z.GetHashCode ();
		}

		public override string ToString ()
		{
			return string.Format ("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		/// <summary>
		/// Degrees, turned about z, then x, then y.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z)
		{
			double r = Math.PI / 360;
			double cx = Math.Cos (x * r), sx = Math.Sin (x * r);
			double cy = Math.Cos (y * r), sy = Math.Sin (y * r);
			double cz = Math.Cos (z * r), sz = Math.Sin (z * r);
			return new Quaternion {
				x = (float)(cy * sx * cz + sy * cx * sz),
				y = (float)(sy * cx * cz - cy * sx * sz),
				z = (float)(cy * cx * sz - sy * sx * cz),
				w = (float)(cy * cx * cz + sy * sx * sz)
			};
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color clear {
			get { return new Color (0, 0, 0, 0); }
		}

		public static Color white {
			get { return new Color (1, 1, 1, 1); }
		}

		public static Color grey {
			get { return new Color (0.5f, 0.5f, 0.5f, 1); }
		}

		public static Color black {
			get { return new Color (0, 0, 0, 1); }
		}

		public static Color Lerp (Color a, Color b, float t)
		{
			return new Color (Mathf.Lerp (a.r, b.r, t), Mathf.Lerp (a.g, b.g, t), Mathf.Lerp (a.b, b.b, t), Mathf.Lerp (a.a, b.a, t));
		}

		public override string ToString ()
		{
			return string.Format ("RGBA({0:0.000}, {1:0.000}, {2:0.000}, {3:0.000})", r, g, b, a);
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString ()
		{
			return string.Format ("(x:{0:0.000}, y:{1:0.000}, width:{2:0.000}, height:{3:0.000})", x, y, width, height);
		}
	}

	public static class Mathf
	{
		/// <summary>
		/// t is held between 0 and 1.
		/// </summary>
		public static float Lerp (float a, float b, float t)
		{
			return a + (b - a) * Clamp (t, 0, 1);
		}

		public static float Clamp (float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		public static void InitState (int seed)
		{
			// The seed goes to System.Random, so a given seed yields other numbers than Unity's
			// own generator would for the same seed.
			random = new System.Random (seed);
		}

		/// <summary>
		/// The maximum is excluded.
		/// </summary>
		public static int Range (int min, int max)
		{
			return max > min ? random.Next (min, max) : min;
		}

		/// <summary>
		/// The maximum is included.
		/// </summary>
		public static float Range (float min, float max)
		{
			return min + (max - min) * (random.Next (0, (1 << 24) + 1) / (float)(1 << 24));
		}
	}
}
