// Stand-in for UnityEngine.AsyncOperation (Unity is not available here): a scene load in progress (Application.LoadLevelAsync).
namespace UnityEngine {
	public class AsyncOperation : YieldInstruction {
		internal string sceneName;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}
}
