// Stand-in for UnityEngine.Rendering.ReflectionProbeUsage (Unity is not available here).
namespace UnityEngine.Rendering {
	public enum ReflectionProbeUsage { Off = 0, BlendProbes = 1 }
}
