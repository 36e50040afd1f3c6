// Stand-in for UnityEngine.Mathf (Unity is not available here): the float helpers the game calls.
using System;

namespace UnityEngine {
	public static class Mathf {
		public const float Deg2Rad = (float)(Math.PI / 180.0);
		public const float Rad2Deg = (float)(180.0 / Math.PI);

		public static float Clamp (float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static float Abs (float v) { return Math.Abs(v); }
		public static float Ceil (float v) { return (float)Math.Ceiling(v); }
		public static float Sign (float v) { return v >= 0f ? 1f : -1f; }
		public static float Min (float a, float b) { return a < b ? a : b; }
		public static float Max (float a, float b) { return a > b ? a : b; }
		public static float DeltaAngle (float current, float target) {
			float d = (target - current) % 360f;
			if (d < 0f) d += 360f;
			return d > 180f ? d - 360f : d;
		}
	}
}
