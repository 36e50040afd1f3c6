// Stand-in for UnityEngine.Screen (Unity is not available here): screen size in pixels (host sets it).
namespace UnityEngine {
	public static class Screen {
		public static int width { get; private set; } = 2560;
		public static int height { get; private set; } = 1536;

		public static void SetResolution (int w, int h, bool fullscreen) { width = w; height = h; }

		internal static void Reset () { SetResolution(2560, 1536, true); }
	}
}
