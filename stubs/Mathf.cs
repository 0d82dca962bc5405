// Stand-in for UnityEngine.Mathf (Unity engine).
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		internal const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;

		public static float Clamp (float value, float min, float max)
		{
			// Math.Clamp throws when min exceeds max, while Unity's Clamp does no such check.
			return Math.Clamp (value, min, max);
		}

		public static int Clamp (int value, int min, int max)
		{
			return Math.Clamp (value, min, max);
		}

		public static float Lerp (float a, float b, float t)
		{
			return a + (b - a) * Clamp (t, 0, 1);
		}

		/// <summary>Lerp that takes the shorter way round 360 degrees.</summary>
		public static float LerpAngle (float a, float b, float t)
		{
			float delta = ((b - a) % 360 + 360) % 360;
			return a + (delta > 180 ? delta - 360 : delta) * Clamp (t, 0, 1);
		}

		public static float Floor (float f)
		{
			return MathF.Floor (f);
		}

		public static int RoundToInt (float f)
		{
			return (int)MathF.Round (f);
		}
	}
}
