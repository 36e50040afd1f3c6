// Stand-in for UnityEngine.WaitForSeconds (Unity is not available here): a coroutine waits this many scaled seconds.
namespace UnityEngine {
	public sealed class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
}
