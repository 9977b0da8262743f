// Stand-in for the engine's (UnityEngine's) math types, not the engine itself: only what the game's
// scripts and the host example call. Euler angles are in degrees and turn Z, then X, then Y.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero => new Vector2(0f, 0f);

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0f, 0f, 0f);
		public static Vector3 up => new Vector3(0f, 1f, 0f);
		public static Vector3 forward => new Vector3(0f, 0f, 1f);

		public float magnitude => (float)Math.Sqrt(Dot(this, this));
		public Vector3 normalized => magnitude > 1E-05f ? this * (1f / magnitude) : zero;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2f;
			return v + t * q.w + Vector3.Cross(u, t);
		}

		public static Quaternion Inverse(Quaternion q)
		{
			float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
			return new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n);
		}

		public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

		public static Quaternion Euler(float x, float y, float z) => Turn(0f, 1f, 0f, y) * Turn(1f, 0f, 0f, x) * Turn(0f, 0f, 1f, z);

		static Quaternion Turn(float ax, float ay, float az, float degrees)
		{
			double half = degrees * Math.PI / 360.0;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		/// <summary>
		/// Read back from the rotation matrix, each angle in 0-360.
		/// </summary>
		public Vector3 eulerAngles
		{
			get
			{
				float n = (float)Math.Sqrt(x * x + y * y + z * z + w * w);
				float qx = x / n, qy = y / n, qz = z / n, qw = w / n;
				double sinX = Math.Clamp(-2f * (qy * qz - qw * qx), -1f, 1f);
				return new Vector3(Degrees(Math.Asin(sinX)),
					Degrees(Math.Atan2(2f * (qx * qz + qw * qy), 1f - 2f * (qx * qx + qy * qy))),
					Degrees(Math.Atan2(2f * (qx * qy + qw * qz), 1f - 2f * (qx * qx + qz * qz))));
			}
		}

		static float Degrees(double radians)
		{
			float d = (float)(radians * 180.0 / Math.PI);
			return d < 0f ? d + 360f : d;
		}

		public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
		{
			Vector3 a = fromDirection.normalized, b = toDirection.normalized;
			float w = 1f + Vector3.Dot(a, b);
			if (w < 1E-06f)
			{
				// Opposite directions: half a turn about an axis across the first.
				Vector3 axis = Vector3.Cross(Math.Abs(a.x) < 0.9f ? new Vector3(1f, 0f, 0f) : Vector3.up, a).normalized;
				return new Quaternion(axis.x, axis.y, axis.z, 0f);
			}
			Vector3 c = Vector3.Cross(a, b);
			float n = (float)Math.Sqrt(c.x * c.x + c.y * c.y + c.z * c.z + w * w);
			return new Quaternion(c.x / n, c.y / n, c.z / n, w / n);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public float xMax => x + width;
		public float yMax => y + height;

		public bool Contains(Vector3 point) => point.x >= x && point.x < xMax && point.y >= y && point.y < yMax;

		/// <summary>
		/// Unity prints a Rect as "(x:0.00, y:0.00, width:0.00, height:0.00)"; this stub prints the
		/// four values in square brackets with at most one decimal, such as [880 40 120 120], the
		/// form the host's show command writes for each drawn rect.
		/// </summary>
		public override string ToString() => FormattableString.Invariant($"[{x:0.#} {y:0.#} {width:0.#} {height:0.#}]");
	}

	public struct Matrix4x4
	{
		Vector3 column0, column1, column2, translation;

		public static Matrix4x4 identity => TRS(Vector3.zero, Quaternion.identity, new Vector3(1f, 1f, 1f));

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4
		{
			column0 = q * new Vector3(s.x, 0f, 0f),
			column1 = q * new Vector3(0f, s.y, 0f),
			column2 = q * new Vector3(0f, 0f, s.z),
			translation = pos
		};

		public Vector3 MultiplyPoint(Vector3 p) => column0 * p.x + column1 * p.y + column2 * p.z + translation;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);

		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 v;
				do
					v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
				while (v.magnitude > 1f);
				return v;
			}
		}
	}
}
