// Stand-in for UnityEngine.Coroutine (Unity is not available here): a running coroutine that another can wait for.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal double until = -1;
		internal int frame = -1;
		internal bool done;
	}
}
