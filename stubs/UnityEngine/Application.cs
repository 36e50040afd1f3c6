// Stand-in for UnityEngine.Application (Unity is not available here): scene loading and quitting through the Engine host.
namespace UnityEngine {
	public static class Application {
		public static bool isMobilePlatform { get; set; } = true;
		public static string loadedLevelName { get; internal set; } = "";

		// Loads at the end of the current frame (at once when called outside a frame).
		public static void LoadLevel (string name) { Engine.LoadLevel(name); }
		public static AsyncOperation LoadLevelAsync (string name) { return Engine.LoadLevelAsync(name); }
		public static void Quit () { Engine.QuitRequested = true; }
	}
}
