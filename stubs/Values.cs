/*
 * Stand-in for the Unity engine (not Unity itself): the value types the scripts use. Vector2,
 * Vector3, Quaternion (kept as its Euler angles), Color, Color32, Rect and LayerMask, with only the
 * members the scripts and the host call.
 */
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 right { get { return new Vector2(1, 0); } }

		public static float Distance(Vector2 a, Vector2 b) { return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y)); }

		public static Vector2 operator *(Vector2 v, float d) { return new Vector2(v.x * d, v.y * d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

		public override string ToString() { return string.Format("({0:0.00}, {1:0.00})", x, y); }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator *(Vector3 v, float d) { return new Vector3(v.x * d, v.y * d, v.z * d); }

		// Turns the direction from a to b through the angle between them and takes the length in a straight line.
		public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			float ma = a.magnitude, mb = b.magnitude;
			double angulo = ma < 1e-6f || mb < 1e-6f ? 0 : Math.Acos(Math.Clamp((a.x * b.x + a.y * b.y + a.z * b.z) / (ma * mb), -1f, 1f));
			if (Math.Sin(angulo) < 1e-5) return a * (1 - t) + b * t;
			float pa = (float)(Math.Sin((1 - t) * angulo) / Math.Sin(angulo)) / ma;
			float pb = (float)(Math.Sin(t * angulo) / Math.Sin(angulo)) / mb;
			return (a * pa + b * pb) * (ma + (mb - ma) * t);
		}
	}

	public struct Quaternion
	{
		/// <summary>
		/// Angles are kept exactly as set, so -90 reads back as -90, where Unity's eulerAngles come
		/// back within 0 to 360, as 270.
		/// </summary>
		public Vector3 eulerAngles;

		public static Quaternion identity { get { return new Quaternion(); } }

		public static Quaternion Euler(Vector3 euler) { return new Quaternion { eulerAngles = euler }; }

		// Rotates about z, then x, then y.
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			double z = q.eulerAngles.z * Math.PI / 180, x = q.eulerAngles.x * Math.PI / 180, y = q.eulerAngles.y * Math.PI / 180;
			double vx = v.x * Math.Cos(z) - v.y * Math.Sin(z), vy = v.x * Math.Sin(z) + v.y * Math.Cos(z), vz = v.z;
			double wy = vy * Math.Cos(x) - vz * Math.Sin(x), wz = vy * Math.Sin(x) + vz * Math.Cos(x);
			// Each coordinate is rounded to six decimals, which Unity does not do, so a 90-degree
			// turn gives exact zeros.
			return new Vector3((float)Math.Round(vx * Math.Cos(y) + wz * Math.Sin(y), 6), (float)Math.Round(wy, 6),
				(float)Math.Round(-vx * Math.Sin(y) + wz * Math.Cos(y), 6));
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
		public static Color white { get { return new Color(1, 1, 1); } }
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}
}
