// Stand-in for the Unity engine's maths types (UnityEngine): vectors, quaternions, rays, colours
// and Mathf, with the members the game's scripts call. Quaternion maths goes to System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt (Dot (this, this)); } }
		/// <summary>
		/// Unity gives zero for any length up to 1e-5; this stub gives zero only for an exact zero
		/// length, so very short vectors are still scaled to length 1.
		/// </summary>
		public Vector3 normalized { get { float m = magnitude; return m > 0 ? this * (1 / m) : zero; } }

		public static float Distance (Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static float Dot (Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 Cross (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public override string ToString ()
		{
			return string.Format ("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion
	{
		const float Deg2Rad = (float)(Math.PI / 180);
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		N.Quaternion Numerics { get { return new N.Quaternion (x, y, z, w); } }

		static Quaternion From (N.Quaternion q)
		{
			return new Quaternion (q.X, q.Y, q.Z, q.W);
		}

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		// Turns about z, then x, then y, as the engine does.
		public static Quaternion Euler (float x, float y, float z)
		{
			return From (N.Quaternion.CreateFromYawPitchRoll (y * Deg2Rad, x * Deg2Rad, z * Deg2Rad));
		}

		public static Quaternion Euler (Vector3 euler)
		{
			return Euler (euler.x, euler.y, euler.z);
		}

		public static Quaternion Inverse (Quaternion q)
		{
			return From (N.Quaternion.Inverse (q.Numerics));
		}

		public static float Angle (Quaternion a, Quaternion b)
		{
			// Unity returns 0 when the two rotations are nearly equal by dot product; this stub
			// always takes the arccosine, so near-equal rotations can give a small non-zero angle.
			float dot = Math.Min (Math.Abs (N.Quaternion.Dot (a.Numerics, b.Numerics)), 1f);
			return (float)Math.Acos (dot) * 2 / Deg2Rad;
		}

		public static Quaternion RotateTowards (Quaternion from, Quaternion to, float maxDegreesDelta)
		{
			float angle = Angle (from, to);
			return angle == 0 ? to : From (N.Quaternion.Slerp (from.Numerics, to.Numerics, Math.Min (1f, maxDegreesDelta / angle)));
		}

		// Forward along the given direction, up as near world up as it allows.
		public static Quaternion LookRotation (Vector3 forward)
		{
			Vector3 z = forward.normalized;
			Vector3 x = Vector3.Cross (new Vector3 (0, 1, 0), z).normalized;
			if (x.magnitude == 0)
				x = new Vector3 (1, 0, 0);
			Vector3 y = Vector3.Cross (z, x);
			return From (N.Quaternion.CreateFromRotationMatrix (new N.Matrix4x4 (x.x, x.y, x.z, 0, y.x, y.y, y.z, 0, z.x, z.y, z.z, 0, 0, 0, 0, 1)));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return From (a.Numerics * b.Numerics);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			N.Vector3 r = N.Vector3.Transform (new N.Vector3 (v.x, v.y, v.z), q.Numerics);
			return new Vector3 (r.X, r.Y, r.Z);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red { get { return new Color (1, 0, 0); } }
		public static Color blue { get { return new Color (0, 0, 1); } }
	}

	public static class Mathf
	{
		public static float Sin (float f)
		{
			return (float)Math.Sin (f);
		}

		public static int Min (int a, int b)
		{
			return Math.Min (a, b);
		}
	}
}
