// A plain stand-in for the Unity engine: vectors, rotations and transforms.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward {
			get { return new Vector3 (0, 0, 1); }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public override string ToString ()
		{
			return FormattableString.Invariant ($"({x}, {y}, {z})");
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		// The engine's Euler order: about Z, then X, then Y.
		public static Quaternion Euler (Vector3 euler)
		{
			return Axis (0, 1, 0, euler.y) * Axis (1, 0, 0, euler.x) * Axis (0, 0, 1, euler.z);
		}

		static Quaternion Axis (float ax, float ay, float az, float degrees)
		{
			float half = degrees * MathF.PI / 360f;
			float sin = MathF.Sin (half);
			return new Quaternion (ax * sin, ay * sin, az * sin, MathF.Cos (half));
		}

		public static Quaternion Inverse (Quaternion q)
		{
			return new Quaternion (-q.x, -q.y, -q.z, q.w);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Quaternion turned = q * new Quaternion (v.x, v.y, v.z, 0) * Inverse (q);
			return new Vector3 (turned.x, turned.y, turned.z);
		}

		public Vector3 eulerAngles {
			get {
				float ex = MathF.Asin (Math.Clamp (2 * (w * x - y * z), -1f, 1f));
				float ey = MathF.Atan2 (2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				float ez = MathF.Atan2 (2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3 (Degrees (ex), Degrees (ey), Degrees (ez));
			}
		}

		static float Degrees (float radians)
		{
			float degrees = radians * 180f / MathF.PI;
			return degrees < 0 ? degrees + 360f : degrees;
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// A plain field, so moving a parent does not move the child, unlike Unity's world
		/// position.
		/// </summary>
		public Vector3 position;
		/// <summary>
		/// Kept exactly as set: (0, 450, 0) reads back unchanged. Unity stores a quaternion and
		/// would read back 90.
		/// </summary>
		public Vector3 eulerAngles;
		public Transform parent;

		public Quaternion rotation {
			get { return Quaternion.Euler (eulerAngles); }
			set { eulerAngles = value.eulerAngles; }
		}

		public Transform root {
			get { return parent == null ? this : parent.root; }
		}

		public Vector3 TransformDirection (Vector3 direction)
		{
			return rotation * direction;
		}
	}
}
