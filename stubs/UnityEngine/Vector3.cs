// Stand-in for the Unity engine's vector and rotation types; System.Numerics does the rotation
// math.
using System;
using Numerics = System.Numerics;

namespace UnityEngine
{
	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		/// <summary>
		/// t is used unclamped here, unlike Unity's Vector3.Lerp, which clamps it to 0..1 first, so
		/// values beyond 1 overshoot b.
		/// </summary>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public override string ToString()
		{
			return $"({x:F2}, {y:F2}, {z:F2})";
		}
	}

	public record struct Quaternion(float x, float y, float z, float w)
	{
		public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

		// Turns about z, then x, then y: System.Numerics' roll, pitch and yaw
		public static Quaternion Euler(float x, float y, float z)
		{
			const float radians = MathF.PI / 180f;
			return From(Numerics.Quaternion.CreateFromYawPitchRoll(y * radians, x * radians, z * radians));
		}

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			return From(Numerics.Quaternion.Lerp(new Numerics.Quaternion(a.x, a.y, a.z, a.w), new Numerics.Quaternion(b.x, b.y, b.z, b.w), t));
		}

		private static Quaternion From(Numerics.Quaternion q)
		{
			return new Quaternion(q.X, q.Y, q.Z, q.W);
		}

		public override string ToString()
		{
			return $"({x:F3}, {y:F3}, {z:F3}, {w:F3})";
		}
	}
}
