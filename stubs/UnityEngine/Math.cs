// Stand-in for the Unity engine's math types: vectors, a Z-only rotation, colours, rectangles,
// bounds. Not Unity's code.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 down { get { return new Vector3 (0, -1, 0); } }
		public static Vector3 left { get { return new Vector3 (-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }

		public static Vector3 Scale (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z);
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

		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3 (v.x, v.y, 0);
		}

		public override string ToString ()
		{
			return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static float Distance (Vector2 a, Vector2 b)
		{
			return (float)Math.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
		}

		public static implicit operator Vector2 (Vector3 v)
		{
			return new Vector2 (v.x, v.y);
		}
	}

	/// <summary>
	/// A rotation about Z only, kept as its angle in degrees.
	/// </summary>
	public struct Quaternion
	{
		internal readonly float angle;

		internal Quaternion (float angle)
		{
			this.angle = angle;
		}

		public static Quaternion identity { get { return new Quaternion (0); } }

		/// <summary>
		/// Only the x and y parts of the two directions count. The result is their angle difference
		/// in degrees about Z, so (1,0) to (0,1) gives 90. Unity's version builds a full 3D
		/// rotation.
		/// </summary>
		public static Quaternion FromToRotation (Vector3 fromDirection, Vector3 toDirection)
		{
			return new Quaternion ((float)((Math.Atan2 (toDirection.y, toDirection.x) - Math.Atan2 (fromDirection.y, fromDirection.x)) * 180 / Math.PI));
		}

		internal static Vector3 Turn (Vector3 v, float degrees)
		{
			double radians = degrees * Math.PI / 180;
			float cos = (float)Math.Cos (radians), sin = (float)Math.Sin (radians);
			return new Vector3 (v.x * cos - v.y * sin, v.x * sin + v.y * cos, v.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color (1, 1, 1, 1); } }
		public static Color red { get { return new Color (1, 0, 0, 1); } }
	}

	public struct Rect : IEquatable<Rect>
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Equals (Rect other)
		{
			return x == other.x && y == other.y && width == other.width && height == other.height;
		}

		public override bool Equals (object other)
		{
			return other is Rect rect && Equals (rect);
		}

		public override int GetHashCode ()
		{
			return HashCode.Combine (x, y, width, height);
		}

		public static bool operator == (Rect a, Rect b)
		{
			return a.Equals (b);
		}

		public static bool operator != (Rect a, Rect b)
		{
			return !a.Equals (b);
		}

		public override string ToString ()
		{
			return string.Format ("(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height);
		}
	}

	public struct Bounds
	{
		public Vector3 center, size;

		public Bounds (Vector3 center, Vector3 size)
		{
			this.center = center;
			this.size = size;
		}

		public Vector3 extents { get { return size * 0.5f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }

		public override string ToString ()
		{
			return "Center: " + center + ", Extents: " + extents;
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180);

		public static float Cos (float f)
		{
			return (float)Math.Cos (f);
		}

		public static float Sin (float f)
		{
			return (float)Math.Sin (f);
		}

		public static float Clamp (float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}

		/// <summary>
		/// A critically damped spring toward target, taking about smoothTime to get there.
		/// </summary>
		public static float SmoothDamp (float current, float target, ref float currentVelocity, float smoothTime)
		{
			// Unlike Unity's SmoothDamp, this takes no maxSpeed or deltaTime argument and always
			// steps by the stub's fixed Time.deltaTime. It also has no check that stops it
			// overshooting the target.
			float omega = 2f / Math.Max (0.0001f, smoothTime);
			float x = omega * Time.deltaTime;
			float decay = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
			float change = current - target;
			float temp = (currentVelocity + omega * change) * Time.deltaTime;
			currentVelocity = (currentVelocity - omega * temp) * decay;
			return target + (change + temp) * decay;
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		public static float Range (float min, float max)
		{
			// Unity's float Range can return max, but NextDouble stays below 1, so this never
			// does.
			return min + (float)random.NextDouble () * (max - min);
		}
	}
}
