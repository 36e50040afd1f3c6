// Stand-in for UnityEngine.ReflectionProbe (Unity is not available here): counts the renders it was asked for.
namespace UnityEngine {
	public class ReflectionProbe : Behaviour {
		public int renderCount { get; private set; }
		public int RenderProbe () { return ++renderCount; }
	}
}
