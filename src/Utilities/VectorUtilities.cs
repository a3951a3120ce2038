using UnityEngine;

namespace Utilities
{
	// Each returns the vector with one coordinate replaced
	public static class VectorUtilities
	{
		public static Vector3 SetX(Vector3 vector, float x)
		{
			return vector with { x = x };
		}

		public static Vector3 SetY(Vector3 vector, float y)
		{
			return vector with { y = y };
		}

		public static Vector3 SetZ(Vector3 vector, float z)
		{
			return vector with { z = z };
		}
	}
}
