// Stand-in for the Unity engine's math types (UnityEngine), written for this project from the
// scripts' calls; it is not the engine maker's code.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public override string ToString() { return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ")"; }
	}

	/// <summary>Rotation; keeps the Euler angles it was made from, since rotation is cosmetic here.</summary>
	public struct Quaternion
	{
		public float x, y, z, w;
		internal Vector3 euler;

		public static Quaternion identity { get { return Euler(0, 0, 0); } }

		public static Quaternion Euler(float ex, float ey, float ez)
		{
			double cx = Math.Cos(ex * Math.PI / 360), sx = Math.Sin(ex * Math.PI / 360);
			double cy = Math.Cos(ey * Math.PI / 360), sy = Math.Sin(ey * Math.PI / 360);
			double cz = Math.Cos(ez * Math.PI / 360), sz = Math.Sin(ez * Math.PI / 360);
			Quaternion q = new Quaternion();
			q.w = (float)(cx * cy * cz + sx * sy * sz);
			q.x = (float)(sx * cy * cz + cx * sy * sz);
			q.y = (float)(cx * sy * cz - sx * cy * sz);
			q.z = (float)(cx * cy * sz - sx * sy * cz);
			q.euler = new Vector3(ex, ey, ez);
			return q;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1) { }

		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f); } }
		public override string ToString() { return "RGBA(" + r.ToString("0.00") + ", " + g.ToString("0.00") + ", " + b.ToString("0.00") + ", " + a.ToString("0.00") + ")"; }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
		public override string ToString() { return "(" + x.ToString("0") + ", " + y.ToString("0") + ", " + width.ToString("0") + ", " + height.ToString("0") + ")"; }
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
		public static float Log(float f) { return (float)Math.Log(f); }
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }

		public static int Max(params int[] values)
		{
			int max = 0;
			for (int i = 0; i < values.Length; i++)
				if (i == 0 || values[i] > max) max = values[i];
			return max;
		}
	}

	/// <summary>One generator for the whole game; the host seeds it.</summary>
	public static class Random
	{
		/// <summary>
		/// The generator starts from seed 0, so runs repeat unless the host calls Engine.Seed;
		/// Unity seeds it differently on each start.
		/// </summary>
		internal static System.Random generator = new System.Random(0);

		public static float value { get { return (float)generator.NextDouble(); } }

		/// <summary>The max is excluded; an empty range gives min.</summary>
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }

		/// <summary>Either order of the bounds.</summary>
		public static float Range(float min, float max) { return min + (max - min) * value; }
	}
}
