// Stand-in for UnityEngine.Debug (Unity is not available here): log lines go to Engine.Output.
namespace UnityEngine {
	public static class Debug {
		static string Text (object message) { return message == null ? "Null" : message.ToString(); }

		public static void Log (object message) { Engine.Output(Text(message)); }
		public static void LogError (object message) { Engine.Output("Error: " + Text(message)); }
	}
}
