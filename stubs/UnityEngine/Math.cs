// Stand-in for the Unity engine (UnityEngine): its vector, rotation, matrix, rect, colour and random
// types, with only the members the game's scripts and its host call. Not Unity's code.
namespace UnityEngine
{
	/// <summary>
	/// Default(Matrix4x4), such as new Matrix4x4(), has a null array here, so any use of it throws;
	/// in Unity it is an all-zero matrix. Build matrices through identity, Scale, Translate, Rotate
	/// or TRS.
	/// </summary>
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		// As in Unity, two vectors are equal when they are within a rounding error of each other.
		public static bool operator == (Vector2 a, Vector2 b)
		{
			float dx = a.x - b.x, dy = a.y - b.y;
			return dx * dx + dy * dy < 1e-10f;
		}

		public static bool operator != (Vector2 a, Vector2 b)
		{
			return !(a == b);
		}

		public override bool Equals (object other)
		{
			return other is Vector2 && this == (Vector2)other;
		}

		public override int GetHashCode ()
		{
			return x.GetHashCode() ^ y.GetHashCode();
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return (float)System.Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Mathf.Clamp01(t);
		}

		/// <summary>
		/// The angle in degrees between two vectors, 0 to 180; 0 when either is zero.
		/// </summary>
		public static float Angle (Vector3 from, Vector3 to)
		{
			float lengths = from.magnitude * to.magnitude;
			if (lengths == 0)
			{
				return 0;
			}
			float cos = (from.x * to.x + from.y * to.y + from.z * to.z) / lengths;
			return (float)(System.Math.Acos(System.Math.Clamp(cos, -1f, 1f)) * 180 / System.Math.PI);
		}

	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			double half = angle * System.Math.PI / 360;
			float sin = (float)System.Math.Sin(half);
			axis = axis * (1 / axis.magnitude);
			return new Quaternion(axis.x * sin, axis.y * sin, axis.z * sin, (float)System.Math.Cos(half));
		}

		/// <summary>
		/// As in Unity: z degrees about z, then x about x, then y about y.
		/// </summary>
		public static Quaternion Euler (Vector3 euler)
		{
			return AngleAxis(euler.y, Vector3.up) * AngleAxis(euler.x, Vector3.right) * AngleAxis(euler.z, Vector3.forward);
		}

		public static Quaternion Inverse (Quaternion q)
		{
			return new Quaternion(-q.x, -q.y, -q.z, q.w);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	/// <summary>
	/// Row-major 4x4 matrix of an affine transform.
	/// </summary>
	public struct Matrix4x4
	{
		private float[] m;

		public static Matrix4x4 identity { get { return Scale(Vector3.one); } }

		public static Matrix4x4 Scale (Vector3 s)
		{
			Matrix4x4 r = new Matrix4x4();
			r.m = new float[] { s.x, 0, 0, 0, 0, s.y, 0, 0, 0, 0, s.z, 0, 0, 0, 0, 1 };
			return r;
		}

		public static Matrix4x4 Translate (Vector3 p)
		{
			Matrix4x4 r = identity;
			r.m[3] = p.x;
			r.m[7] = p.y;
			r.m[11] = p.z;
			return r;
		}

		public static Matrix4x4 Rotate (Quaternion q)
		{
			Matrix4x4 r = identity;
			Vector3[] axes = { q * Vector3.right, q * Vector3.up, q * Vector3.forward };
			for (int c = 0; c < 3; c++)
			{
				r.m[c] = axes[c].x;
				r.m[4 + c] = axes[c].y;
				r.m[8 + c] = axes[c].z;
			}
			return r;
		}

		public static Matrix4x4 TRS (Vector3 p, Quaternion q, Vector3 s)
		{
			return Translate(p) * Rotate(q) * Scale(s);
		}

		public static Matrix4x4 operator * (Matrix4x4 a, Matrix4x4 b)
		{
			Matrix4x4 r = new Matrix4x4();
			r.m = new float[16];
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < 4; j++)
					for (int k = 0; k < 4; k++)
						r.m[i * 4 + j] += a.m[i * 4 + k] * b.m[k * 4 + j];
			return r;
		}

		public Vector3 MultiplyPoint (Vector3 p)
		{
			// Unlike Unity's MultiplyPoint, this adds the translation column and never divides by
			// the fourth row. That matches only for affine matrices, which are the only ones this
			// type builds.
			return MultiplyVector(p) + new Vector3(m[3], m[7], m[11]);
		}

		public Vector3 MultiplyVector (Vector3 v)
		{
			return new Vector3(
				m[0] * v.x + m[1] * v.y + m[2] * v.z,
				m[4] * v.x + m[5] * v.y + m[6] * v.z,
				m[8] * v.x + m[9] * v.y + m[10] * v.z);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector3 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString ()
		{
			// The output differs from Unity's, which labels the fields as "(x:0.00, y:0.00,
			// width:0.00, height:0.00)". This stub gives bare invariant numbers such as
			// "(200,140,400,200)", and the tests match that text.
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0},{1},{2},{3})", x, y, width, height);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color black { get { return new Color(0, 0, 0); } }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }

		public Color (float r, float g, float b) : this(r, g, b, 1)
		{
		}

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf
	{
		public static float Clamp01 (float t)
		{
			return t < 0 ? 0 : t > 1 ? 1 : t;
		}

		public static float Lerp (float a, float b, float t)
		{
			return a + (b - a) * Clamp01(t);
		}

		// Halves round to the even number, as Unity's Mathf.Round does.
		public static float Round (float f)
		{
			return (float)System.Math.Round(f);
		}

		public static float Abs (float f)
		{
			return System.Math.Abs(f);
		}
	}

	public static class Random
	{
		// Seeded, so a run fed the same commands plays the same game.
		internal static System.Random generator = new System.Random(0);

		/// <summary>
		/// An int from min up to but not including max; min when max is not above it.
		/// </summary>
		public static int Range (int min, int max)
		{
			return max <= min ? min : generator.Next(min, max);
		}
	}
}
