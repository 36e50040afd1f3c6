// Stand-in for UnityEngine.Time (Unity is not available here): frame and fixed-step time; moves only when the host steps a frame.
namespace UnityEngine {
	public static class Time {
		static float scale = 1f;
		static float frameDelta;
		internal static double timeD, fixedTimeD, unscaledTimeD;
		internal static bool inFixed;

		public static float timeScale {
			get { return scale; }
			set {
				if (value < 0f) { Debug.LogError("Time.timeScale is out of range. Needs to be between 0 and 100."); return; }
				scale = value;
			}
		}
		public static float deltaTime { get { return inFixed ? fixedDeltaTime : frameDelta; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static int frameCount { get; private set; }

		internal static void BeginFrame (float unscaled) {
			frameCount++;
			unscaledTimeD += unscaled;
			frameDelta = unscaled * scale;
			timeD += frameDelta;
		}

		internal static void Reset () {
			scale = 1f; frameDelta = 0f; timeD = fixedTimeD = unscaledTimeD = 0;
			inFixed = false; fixedDeltaTime = 0.02f; frameCount = 0;
		}
	}
}
