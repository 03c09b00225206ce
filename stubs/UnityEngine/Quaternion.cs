// Stand-in for the Unity engine's Quaternion (written from the callers and Unity's public docs).
using System.Globalization;

namespace UnityEngine
{
	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		// Unity applies the Euler rotations around z, then x, then y (world axes).
		public static Quaternion Euler(float x, float y, float z)
		{
			return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
		}

		public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			Vector3 lAxis = axis.normalized;
			float lHalf = angle * Mathf.Deg2Rad * 0.5f;
			float lSin = Mathf.Sin(lHalf);
			return new Quaternion(lAxis.x * lSin, lAxis.y * lSin, lAxis.z * lSin, Mathf.Cos(lHalf));
		}

		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public static float Dot(Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			if (Dot(a, b) < 0f) b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
			return mNormalize(new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t));
		}

		static Quaternion mNormalize(Quaternion q)
		{
			float lMag = Mathf.Sqrt(Dot(q, q));
			return lMag < Mathf.Epsilon ? identity : new Quaternion(q.x / lMag, q.y / lMag, q.z / lMag, q.w / lMag);
		}

		// Euler angles in degrees, each in 0..360, for the z-x-y order above.
		public Vector3 eulerAngles
		{
			get
			{
				Quaternion q = mNormalize(this);
				float lR02 = 2f * (q.x * q.z + q.w * q.y);
				float lR12 = 2f * (q.y * q.z - q.w * q.x);
				float lR22 = 1f - 2f * (q.x * q.x + q.y * q.y);
				float lR10 = 2f * (q.x * q.y + q.w * q.z);
				float lR11 = 1f - 2f * (q.x * q.x + q.z * q.z);
				float lX, lY, lZ;
				if (Mathf.Abs(lR12) < 0.99999f)
				{
					lX = (float)System.Math.Asin(-lR12);
					lY = (float)System.Math.Atan2(lR02, lR22);
					lZ = (float)System.Math.Atan2(lR10, lR11);
				}
				else
				{
					float lR00 = 1f - 2f * (q.y * q.y + q.z * q.z);
					float lR20 = 2f * (q.x * q.z - q.w * q.y);
					lX = lR12 < 0f ? Mathf.PI / 2f : -Mathf.PI / 2f;
					lY = (float)System.Math.Atan2(-lR20, lR00);
					lZ = 0f;
				}
				return new Vector3(mWrap(lX * Mathf.Rad2Deg), mWrap(lY * Mathf.Rad2Deg), mWrap(lZ * Mathf.Rad2Deg));
			}
			set { this = Euler(value); }
		}

		static float mWrap(float a)
		{
			a = Mathf.Repeat(a, 360f);
			return a >= 359.9999f ? 0f : a;
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 lU = new Vector3(q.x, q.y, q.z);
			Vector3 lT = Vector3.Cross(lU, v) * 2f;
			return v + lT * q.w + Vector3.Cross(lU, lT);
		}

		public static bool operator ==(Quaternion a, Quaternion b) { return Dot(a, b) > 0.999999f; }
		public static bool operator !=(Quaternion a, Quaternion b) { return !(a == b); }

		/// <summary>
		/// Equals here uses the same dot-product tolerance as ==, so nearly equal rotations count
		/// as equal; Unity's Equals compares the four components exactly.
		/// </summary>
		public override bool Equals(object other) { return other is Quaternion && this == (Quaternion)other; }
		public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2) ^ (w.GetHashCode() >> 1); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w); }
	}
}
