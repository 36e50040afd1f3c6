// Stand-in for UnityEngine.Random (Unity is not available here): Range with an exclusive int maximum and an inclusive float one.
namespace UnityEngine {
	public static class Random {
		static readonly System.Random rng = new System.Random();

		public static int Range (int min, int max) { return max <= min ? min : rng.Next(min, max); }
		public static float Range (float min, float max) { return min + rng.Next(0, (1 << 24) + 1) / (float)(1 << 24) * (max - min); }
	}
}
